/*
 * Builds MainForm's menu bar and search box in code, and wires each menu item to a handler that
 * opens a dialog or rebinds the form. InitializeMenus creates every item through AddMenuItem and
 * then calls InitializeSearch, which adds the search controls to pnTop. Typing a search runs
 * FindRunners, which fills cbSearchResults with runner and text pairs. Picking one of them goes
 * through SelectRace to move the form to that race. The views opened here receive callbacks
 * (GoToRace, GoToHorse, BindRaceGrids, FilterSaved, UserRatingsSaved) so they can move the main
 * form or refresh its grids. What they show depends on the form's shared _dayTicks,
 * _currentMeeting and _currentRace.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Horse.Controls;
using Horse.Views;
using HorseRacing.BusinessEntities;
using HorseRacing.BusinessEntities.BlackBook;
using HorseRacing.BusinessLogic;
using HorseRacing.Common;

namespace Horse
{
    /// <summary>
    /// The menus, the search box and the callbacks MainForm hands to the views they open.
    /// </summary>
    public partial class MainForm
    {
        /// <summary>
        /// Top-level menus appear in the order they are added to msMain. Items given a null handler
        /// only open their submenu. msMain and pnTop must already exist, since items and search
        /// controls are added into them.
        /// </summary>
        partial void InitializeMenus()
        {
            var file = AddMenuItem(msMain.Items, "miFile", "File", null);
            AddMenuItem(file.DropDownItems, "miReload", "Reload", miReload_Click);

            var meeting = AddMenuItem(msMain.Items, "miMeeting", "Meeting", null);
            AddMenuItem(meeting.DropDownItems, "miMultipleAcceptorsDay", "Multiple Acceptors (Day)", miMultipleAcceptorsDay_Click);
            AddMenuItem(meeting.DropDownItems, "miMultipleAcceptorsRace", "Multiple Acceptors (Race)", miMultipleAcceptorsRace_Click);
            AddMenuItem(meeting.DropDownItems, "miMeetingResults", "Meeting Results", miMeetingResults_Click);
            AddMenuItem(meeting.DropDownItems, "miSpeedMap", "Speed Map", miSpeedMap_Click);
            AddMenuItem(meeting.DropDownItems, "miStartsInCommon", "Starts in Common", miStartsInCommon_Click);
            AddMenuItem(meeting.DropDownItems, "miWeather", "Weather", miWeather_Click);
            AddMenuItem(meeting.DropDownItems, "miJockeyChanges", "Jockey Changes", miJockeyChanges_Click);

            var tools = AddMenuItem(msMain.Items, "miTools", "Tools", null);
            AddMenuItem(tools.DropDownItems, "miBlackBook", "Black Book", miBlackBook_Click);
            AddMenuItem(tools.DropDownItems, "miConsensus", "Consensus Formulas", miConsensus_Click);
            AddMenuItem(tools.DropDownItems, "miFilter", "Filter", miFilter_Click);
            AddMenuItem(tools.DropDownItems, "miUserRatings", "User Ratings", miUserRatings_Click);
            // Kept in a field because miCRFigureValue_Click walks this item's DropDownItems to
            // move the check mark.
            miCRFigure = AddMenuItem(tools.DropDownItems, "miCRFigure", "CR Figure", null);
            // One item per CRFigure value. Tag carries the value for the click handler, and the
            // item equal to the saved setting starts ticked.
            foreach (CRFigure figure in Enum.GetValues(typeof(CRFigure)))
            {
                var item = AddMenuItem(miCRFigure.DropDownItems, "miCRFigure" + figure, figure.ToString(), miCRFigureValue_Click);
                item.Tag = figure;
                item.Checked = MainSettingsManager.Instance.Data.CRFigure == figure;
            }

            var reports = AddMenuItem(msMain.Items, "miReports", "Reports", null);
            AddMenuItem(reports.DropDownItems, "miExport", "Export", miExport_Click);
            var report = AddMenuItem(reports.DropDownItems, "miReport", "Report", null);
            // Both report branches list the same ratings; they differ only in the ReportFormat
            // that reaches WriteReport.
            AddReportItems(AddMenuItem(report.DropDownItems, "miReportSimple", "Simple", null), ReportFormat.Simple);
            AddReportItems(AddMenuItem(report.DropDownItems, "miReportDetailed", "Detailed", null), ReportFormat.Detailed);
            AddMenuItem(reports.DropDownItems, "miRaceStrength", "Race Strength", miRaceStrength_Click);
            AddMenuItem(reports.DropDownItems, "miWinnerTimes", "Winner Times", miWinnerTimes_Click);
            AddMenuItem(reports.DropDownItems, "miAverageTimes", "Average Times", miAverageTimes_Click);

            InitializeSearch();
        }

        /// <summary>
        /// Returns the new item so callers can nest further items under it or set Tag and Checked.
        /// A null click adds no handler.
        /// </summary>
        private static ToolStripMenuItem AddMenuItem(ToolStripItemCollection items, string name, string text, EventHandler click)
        {
            var item = new ToolStripMenuItem(text) { Name = name };
            if (click != null) item.Click += click;
            items.Add(item);
            return item;
        }

        /// <summary>
        /// One item per rating ExportView offers; the item's text is the rating.
        /// </summary>
        private void AddReportItems(ToolStripMenuItem parent, ReportFormat format)
        {
            foreach (var rating in ExportView.Ratings)
            {
                // Each lambda captures its own loop variable, so every item writes the rating
                // shown in its text. Item names join the parent's name and the rating, for example
                // miReportSimple followed by the rating.
                AddMenuItem(parent.DropDownItems, parent.Name + rating, rating, (sender, e) => WriteReport(rating, format));
            }
        }

        #region Search

        private void InitializeSearch()
        {
            // Fixed pixel positions lay the controls side by side from x = 300. For example,
            // cbSearchType spans 350 to 440 and tbSearch starts at 446.
            lbSearch = new Label { AutoSize = true, Location = new Point(300, 9), Name = "lbSearch", Text = "Search:" };
            cbSearchType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(350, 5), Name = "cbSearchType", Size = new Size(90, 21) };
            // Binding the enum values makes SelectedItem a boxed SearchType, which FindRunners
            // casts back.
            cbSearchType.DataSource = Enum.GetValues(typeof(SearchType));
            tbSearch = new TextBox { Location = new Point(446, 5), Name = "tbSearch", Size = new Size(150, 20) };
            // Both changing the field and every keystroke rerun the search, so the results always
            // match the current box contents.
            cbSearchType.SelectedIndexChanged += (sender, e) => FindRunners();
            tbSearch.TextChanged += (sender, e) => FindRunners();
            cbSearchResults = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(602, 5), Name = "cbSearchResults", Size = new Size(320, 21) };
            cbSearchResults.SelectionChangeCommitted += cbSearchResults_SelectionChangeCommitted;
            pnTop.Controls.AddRange(new Control[] { lbSearch, cbSearchType, tbSearch, cbSearchResults });
        }

        /// <summary>
        /// The day's runners whose searched field contains the text, ignoring case.
        /// </summary>
        private void FindRunners()
        {
            // Trimming makes whitespace-only text count as empty.
            var query = new SearchItem { SearchType = (SearchType)cbSearchType.SelectedItem, SearchValue = tbSearch.Text.Trim() };
            var matches = new List<Tuple<RaceHorseInfo, string>>();
            // With empty text, matches stays empty, and binding it below clears the previous
            // results.
            if (query.SearchValue.Length > 0)
            {
                // Horse searches use the alphabetical list, so their results come out in
                // horse-name order. Other fields use the day's runners in the order
                // GetRaceHorseInfosByDate returns them.
                var runners = query.SearchType == SearchType.Horse
                    ? MeetingLoader.Instance.GetHorsesAlphabeticalSorted(_dayTicks)
                    : MeetingLoader.Instance.GetRaceHorseInfosByDate(_dayTicks);
                foreach (var runner in runners)
                {
                    var value = GetSearchedValue(runner, query.SearchType);
                    // Runners with no value for the field are skipped. The test is a
                    // case-insensitive substring match: "smi" matches "Smith".
                    if (value != null && value.IndexOf(query.SearchValue, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        // The display text leads with the matched value, for example "Smith:
                        // <horse>, <track> R3". Item1 keeps the runner for navigation.
                        matches.Add(Tuple.Create(runner, $"{value}: {runner.HorseName}, {runner.Track} R{runner.RaceNumber}"));
                    }
                }
            }
            // DisplayMember is set before DataSource so the list shows Item2 from the first
            // binding.
            cbSearchResults.DisplayMember = "Item2";
            cbSearchResults.DataSource = matches;
            // With no item selected, nothing is chosen automatically. Navigation waits for
            // SelectionChangeCommitted, which WinForms raises only on a user's choice, not on this
            // programmatic change.
            cbSearchResults.SelectedIndex = -1;
        }

        private static string GetSearchedValue(RaceHorseInfo runner, SearchType type)
        {
            // Sire reads BreedingFirstBy, Dam reads BreedingOut and DamSire reads
            // BreedingSecondBy. Any other type falls through to Track.
            switch (type)
            {
                case SearchType.Horse: return runner.HorseName;
                case SearchType.Jockey: return runner.Jockey;
                case SearchType.Trainer: return runner.Trainer;
                case SearchType.Sire: return runner.BreedingFirstBy;
                case SearchType.Dam: return runner.BreedingOut;
                case SearchType.DamSire: return runner.BreedingSecondBy;
                default: return runner.Track;
            }
        }

        private void cbSearchResults_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The type pattern also rejects a null SelectedItem.
            if (cbSearchResults.SelectedItem is Tuple<RaceHorseInfo, string> match)
            {
                SelectRace(match.Item1.Ticks, match.Item1.Track, match.Item1.RaceNumber);
            }
        }

        #endregion

        #region Callbacks

        /// <summary>
        /// Selects the day, meeting and race of a track's race; false when the race or its day is
        /// not loaded.
        /// </summary>
        private bool SelectRace(long ticks, string track, int raceNumber)
        {
            // A missing race returns false before SelectDay runs, so the day is not changed. The
            // meeting is then looked up by ticks and track to get the Id the other SelectRace
            // overload takes.
            var race = MeetingLoader.Instance.GetRaceInfoByDateAndRaceNumber(ticks, track, raceNumber);
            if (race == null || !SelectDay(ticks)) return false;
            SelectRace(MeetingLoader.Instance.GetMeetingByTicksAndName(ticks, track).Id, race.RaceNumber);
            return true;
        }

        /// <summary>
        /// A multiple acceptors row: Ticks sits in the column named InnerHorseName, the track in
        /// "Form" and the race number in "FinRace".
        /// </summary>
        private void GoToRace(DataGridView dgv, DataGridViewCellEventArgs e, Close close)
        {
            // A negative RowIndex is a header click and is ignored. Cells are read with the
            // invariant culture, so numbers parse the same under any locale.
            if (e.RowIndex < 0) return;
            var row = dgv.Rows[e.RowIndex];
            var ticks = Convert.ToInt64(row.Cells["InnerHorseName"].Value, CultureInfo.InvariantCulture);
            var track = Convert.ToString(row.Cells["Form"].Value, CultureInfo.InvariantCulture);
            var raceNumber = Convert.ToInt32(row.Cells["FinRace"].Value, CultureInfo.InvariantCulture);
            // The dialog closes only when the race was found; otherwise it stays open.
            if (SelectRace(ticks, track, raceNumber)) close();
        }

        /// <summary>
        /// A today's starters row is a runner; a black book row is an entry (Id in cell 0), looked
        /// up among today's runners.
        /// </summary>
        private void GoToHorse(BlackBookType type, DataGridView dgv, DataGridViewCellEventArgs e, Close close, BlackBookView.CloseBlackBookView closeBlackBook)
        {
            // A header row index is ignored, as in GoToRace.
            if (e.RowIndex < 0) return;
            // Rows bound to a RaceHorseInfo are used directly. Any other row is treated as a black
            // book entry.
            var runner = dgv.Rows[e.RowIndex].DataBoundItem as RaceHorseInfo;
            if (runner == null)
            {
                // Cell 0 must hold a Guid string; Guid.Parse throws on any other text.
                var entry = BlackBookManager.Instance.GetData(Guid.Parse(dgv.Rows[e.RowIndex].Cells[0].Value.ToString()));
                // The name searched depends on the book: Horse uses the entry's horse, Trainer its
                // trainer, and any other type its jockey. The trainer is always passed as well.
                var first = type == BlackBookType.Horse ? entry.Horse : type == BlackBookType.Trainer ? entry.Trainer : entry.Jockey;
                runner = MeetingLoader.Instance.GetTodayRaceHorseInfoByHorse(first, entry.Trainer, type);
            }
            // A failed lookup and a failed race selection both give the same message, and neither
            // dialog closes.
            if (runner == null || !SelectRace(runner.Ticks, runner.Track, runner.RaceNumber))
            {
                MessageBox.Show("Not found in today's races.");
                return;
            }
            close();
            // closeBlackBook may be null when the caller has no black book view to close.
            closeBlackBook?.Invoke();
        }

        /// <summary>
        /// After a filter save: the day's races in the given order, filtered again. The meeting is
        /// forgotten so its race tabs are rebuilt without the races that dropped out.
        /// </summary>
        private void FilterSaved(MeetingOrder meetingOrder)
        {
            // The field and the combo are set before rebinding, so BindDayRaces sees the new
            // order.
            _meetingOrder = meetingOrder;
            cbMeetingOrder.SelectedItem = meetingOrder;
            _currentMeeting = null;
            BindDayRaces();
        }

        /// <summary>
        /// After a user-ratings save: the ticked columns, then the race grids again.
        /// </summary>
        private void UserRatingsSaved()
        {
            // The ticked columns are shown before the grids rebind, so the rebind fills the right
            // columns.
            ShowUserRatingColumns();
            BindRaceGrids();
        }

        #endregion

        #region Menu items

        private void miReload_Click(object sender, EventArgs e)
        {
            // Both loaders' cached data is cleared before LoadData, so the reload does not reuse
            // what was loaded before. BindDays then rebuilds the day list from the new data.
            MeetingLoader.Instance.ClearData();
            RatesLoader.Instance.ClearData();
            LoadData();
            BindDays();
        }

        private void miMultipleAcceptorsDay_Click(object sender, EventArgs e)
        {
            // The day version passes race 0 and a null track, covering every race of the day.
            new MultipleAcceptorsView(_dayTicks, 0, null, GoToRace, BindRaceGrids, GoToHorse).ShowDialog();
        }

        private void miMultipleAcceptorsRace_Click(object sender, EventArgs e)
        {
            if (_currentRace == null) return;
            // Does nothing until a race is selected. It then uses the current meeting's ticks and
            // track with that race number.
            new MultipleAcceptorsView(_currentMeeting.Ticks, _currentRace.RaceNumber, _currentMeeting.Track, GoToRace, BindRaceGrids, GoToHorse).ShowDialog();
        }

        private void miMeetingResults_Click(object sender, EventArgs e)
        {
            if (_currentMeeting == null) return;
            var view = new Results();
            // The results view shows every race of the current meeting.
            view.BindData(MeetingLoader.Instance.GetRaceInfosByMeetingId(_currentMeeting.Id));
            view.ShowDialog();
        }

        /// <summary>
        /// The speed map of the current race, by settling-down positions, drawn the way the track
        /// is run.
        /// </summary>
        private void miSpeedMap_Click(object sender, EventArgs e)
        {
            if (_currentRace == null) return;
            // The direction test ignores case. Any value other than "Clockwise" draws the map the
            // other way.
            var track = MeetingLoader.Instance.GetTrackByName(_currentMeeting.Track);
            var speedMap = new SpeedMapGrid();
            speedMap.SetHorseInfos(MeetingLoader.Instance.GetSpeedMapHorseInfos(_currentMeeting.Id, _currentRace.RaceNumber, true),
                string.Compare(track.Direction, "Clockwise", StringComparison.OrdinalIgnoreCase) == 0);
            var view = new BaseForm { Text = "Speed Map", ClientSize = new Size(962, 623) };
            // The main grid and the sub grid are placed on the same form.
            view.Controls.Add(speedMap.DrawMainGrid(track));
            view.Controls.Add(speedMap.DrawSubGrid());
            view.ShowDialog();
        }

        /// <summary>
        /// In a group's rows after the first, Track holds the horse, Race the finish, Class the
        /// margin and Distance the weight.
        /// </summary>
        private void miStartsInCommon_Click(object sender, EventArgs e)
        {
            if (_currentRace == null) return;
            var grid = new DataGridView
            {
                AllowUserToAddRows = false, AllowUserToDeleteRows = false, AutoGenerateColumns = false,
                Dock = DockStyle.Fill, ReadOnly = true, RowHeadersVisible = false
            };
            // With AutoGenerateColumns off, only these six columns show. Each DataPropertyName
            // must match a property of the items GetStartsInCommon returns, including the
            // upper-case CLASS and JOCKEY.
            grid.Columns.AddRange(
                new DataGridViewTextBoxColumn { DataPropertyName = "DateDisplay", HeaderText = "Date", Width = 120 },
                new DataGridViewTextBoxColumn { DataPropertyName = "Track", HeaderText = "Track", Width = 160 },
                new DataGridViewTextBoxColumn { DataPropertyName = "RaceNumberDisplay", HeaderText = "Race" },
                new DataGridViewTextBoxColumn { DataPropertyName = "CLASS", HeaderText = "Class" },
                new DataGridViewTextBoxColumn { DataPropertyName = "DistanceDisplay", HeaderText = "Distance" },
                new DataGridViewTextBoxColumn { DataPropertyName = "JOCKEY", HeaderText = "Jockey", Width = 120 });
            grid.DataSource = MeetingLoader.Instance.GetStartsInCommon(_currentMeeting.Id, _currentRace.RaceNumber);
            var view = new BaseForm { Text = "Starts in Common", ClientSize = new Size(720, 500) };
            view.Controls.Add(grid);
            view.ShowDialog();
        }

        private void miWeather_Click(object sender, EventArgs e)
        {
            if (_currentMeeting == null) return;
            // The weather is fetched into the loader first, so the race infos read next carry it.
            MeetingLoader.Instance.GetWeatherOnline(_currentMeeting.Id);
            var races = MeetingLoader.Instance.GetRaceInfosByMeetingId(_currentMeeting.Id);
            for (int i = 0; i < races.Count; i++)
            {
                // Race i fills tab i + 1 because tab 0 is not a race; the first race fills
                // TabPages[1].
                FillRaceLabels(tcRaces.TabPages[i + 1], races[i]);
            }
        }

        private void miJockeyChanges_Click(object sender, EventArgs e)
        {
            new JockeyChangesView().ShowDialog();
        }

        private void miBlackBook_Click(object sender, EventArgs e)
        {
            var view = new BlackBookView();
            // The black book opens on horses. BindRaceGrids refreshes the grids and GoToHorse
            // moves the form to a runner.
            view.Bind(BlackBookType.Horse, BindRaceGrids, GoToHorse);
            view.ShowDialog();
        }

        private void miConsensus_Click(object sender, EventArgs e)
        {
            var view = new ConsensisView();
            view.Bind(BindRaceGrids);
            view.ShowDialog();
        }

        private void miFilter_Click(object sender, EventArgs e)
        {
            var view = new FilterSettingsView();
            // The filter view gets the current meeting order. FilterSaved applies the order the
            // user saves.
            view.Bind(FilterSaved, _meetingOrder);
            view.ShowDialog();
        }

        private void miUserRatings_Click(object sender, EventArgs e)
        {
            var view = new UserRatingsSettingsView();
            view.Bind(UserRatingsSaved);
            view.ShowDialog();
        }

        private void miCRFigureValue_Click(object sender, EventArgs e)
        {
            // The figure comes from the Tag set in InitializeMenus. It is saved before the check
            // marks move and the grids rebind with the new figure.
            var figure = (CRFigure)((ToolStripMenuItem)sender).Tag;
            MainSettingsManager.Instance.Data.CRFigure = figure;
            MainSettingsManager.Instance.SaveData();
            // Every item in this submenu has a CRFigure Tag, so the cast holds. Exactly the
            // clicked figure ends up ticked.
            foreach (ToolStripMenuItem item in miCRFigure.DropDownItems)
            {
                item.Checked = (CRFigure)item.Tag == figure;
            }
            BindRaceGrids();
        }

        private void miExport_Click(object sender, EventArgs e)
        {
            new ExportView().ShowDialog();
        }

        /// <summary>
        /// The selected day's report for one rating, written to the file the user chooses.
        /// </summary>
        private void WriteReport(string rating, ReportFormat format)
        {
            // The using block disposes the dialog. AddExtension appends .txt when the user types a
            // name without it.
            using (var dialog = new SaveFileDialog { Filter = "Text files|*.txt", DefaultExt = "txt", AddExtension = true })
            {
                // Cancelling writes nothing.
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                ReportManager.Instance.WriteReportData(_dayTicks, dialog.FileName, false, rating, format);
            }
        }

        private void miRaceStrength_Click(object sender, EventArgs e)
        {
            // Race Strength, Winner Times and Average Times share RaceStrengthView and differ only
            // in the view type passed.
            new RaceStrengthView(RaceStrengthViewType.RaceStrength).ShowDialog();
        }

        private void miWinnerTimes_Click(object sender, EventArgs e)
        {
            new RaceStrengthView(RaceStrengthViewType.Times).ShowDialog();
        }

        private void miAverageTimes_Click(object sender, EventArgs e)
        {
            new RaceStrengthView(RaceStrengthViewType.AverageTimes).ShowDialog();
        }

        #endregion

        /// <summary>
        /// Created in InitializeMenus and InitializeSearch. These controls exist only after those
        /// calls have run.
        /// </summary>
        private ToolStripMenuItem miCRFigure;
        private Label lbSearch;
        private ComboBox cbSearchType;
        private TextBox tbSearch;
        private ComboBox cbSearchResults;
    }
}
