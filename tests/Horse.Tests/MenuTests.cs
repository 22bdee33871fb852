/*
 * Drives the main window without showing it on screen, through its menus, search box, day and race
 * selectors, and the callbacks it hands to views. It then checks the window's private state and
 * the shared managers. Each test does its UI work inside UiRunner.Run and copies what it reads
 * into captured locals. The assertions run after Run returns. Settings, black book entries,
 * formulas and filters live in process-wide singletons, so tests that change them put them back in
 * finally blocks, usually saving again so later tests load the original values. Private fields and
 * handlers are reached by reflection through Field and Call, so a renamed member fails only when
 * the test runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Horse.Controls;
using Horse.Views;
using HorseRacing.BusinessEntities;
using HorseRacing.BusinessEntities.BlackBook;
using HorseRacing.BusinessEntities.Formula;
using HorseRacing.BusinessEntities.UserRatings;
using HorseRacing.BusinessLogic;
using HorseRacing.Common;
using HorseRacing.Common.Helpers;
using HorseRacing.DbfFramework.Dao;
using Xunit;

namespace Horse.Tests
{
    /// <summary>
    /// The main window's menus, search box and the callbacks it hands to the views, behind the
    /// licence check on the sample data. The program starts on 12 Dec, Eagle Farm race 1.
    /// </summary>
    public class MenuTests
    {
        /// <summary>
        /// Kept as ticks because SelectDay, SelectRace and GetRaceHorseInfosByDate all take the day
        /// as a long. This sample day holds both the Randwick and Flemington meetings.
        /// </summary>
        private static readonly long RandwickDay = new DateTime(2026, 12, 5).Ticks;

        public MenuTests()
        {
            // xUnit creates a new instance of the class for every test method, so this setup runs
            // before each test.
            TestEnvironment.Use();
        }

        /// <summary>
        /// The window is not shown, so the race tabs get a handle here: without one Mono's
        /// TabControl raises no SelectedIndexChanged and only an already selected race shows.
        /// </summary>
        private static MainForm Start()
        {
            var form = new MainForm();
            // Reading Handle creates the handle, and it has to happen before StartProgram makes
            // its first race selection; moved after that call, the selection would raise no event.
            var handle = Find<TabControl>(form, "tcRaces").Handle;
            form.StartProgram();
            return form;
        }

        private static T Find<T>(Control owner, string name) where T : Control
        {
            // Searches all descendants and casts the first match. A missing name throws
            // IndexOutOfRangeException on the empty array, and a control of another type throws
            // InvalidCastException, so a renamed designer control fails the test at once.
            return (T)owner.Controls.Find(name, true)[0];
        }

        private static object Field(object owner, string name)
        {
            // Looks only at the runtime type, so a private field declared on a base class is not
            // found. A wrong name gives a null FieldInfo and then a NullReferenceException.
            return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private static object Call(object owner, Type type, string name, params object[] args)
        {
            // The signature is built from each argument's GetType, so no argument may be null. The
            // method is looked up on the given type rather than on owner's, which lets protected
            // handlers of DataGridView or ComboBox run on a grid or box. A boxed long such as
            // RandwickDay selects an overload taking a long.
            return type.GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic, null, args.Select(item => item.GetType()).ToArray(), null)
                .Invoke(owner, args);
        }

        private static string CurrentRace(MainForm form)
        {
            // Formats the current meeting's track and the current race's number, for example
            // "Randwick 2". It throws if either field is still null, because both are cast and
            // dereferenced.
            return $"{((MeetingInfo)Field(form, "_currentMeeting")).Track} {((RaceInfo)Field(form, "_currentRace")).RaceNumber}";
        }

        private static ToolStripMenuItem MenuItem(ToolStripItemCollection items, string name)
        {
            foreach (var item in items.OfType<ToolStripMenuItem>())
            {
                // Depth-first: an item is matched on its own Name before its drop-down items are
                // searched, and the first hit anywhere wins. OfType skips separators and other
                // non-menu items, and null means no item had the name.
                var found = item.Name == name ? item : MenuItem(item.DropDownItems, name);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// Clicks a menu item whose view is modal; the action runs on the view once it is open,
        /// and the view is closed after it if the action left it open.
        /// </summary>
        private static void OpenMenu<T>(MainForm form, string name, Action<T> action) where T : Form
        {
            // The handler must be registered before the click, because a modal view blocks
            // PerformClick until the view closes, so nothing placed after the click could reach
            // the open view.
            UiRunner.OnModal(action);
            ClickMenu(form, name);
        }

        private static void ClickMenu(MainForm form, string name)
        {
            // Throws NullReferenceException when no item in the main menu has this name, since
            // MenuItem then returns null.
            MenuItem(Find<MenuStrip>(form, "msMain").Items, name).PerformClick();
        }

        private static void Click(Form view, string button)
        {
            Find<Button>(view, button).PerformClick();
        }

        [Fact]
        public void GoToRaceFromAMultipleAcceptorsRowSelectsThatRaceAndClosesTheView()
        {
            // Captured by the lambdas and read only after Run returns.
            var closed = false;
            var race = string.Empty;
            UiRunner.Run(() =>
            {
                var form = Start();
                OpenMenu<MultipleAcceptorsView>(form, "miMultipleAcceptorsDay", view =>
                {
                    // The sample days are a week apart, so no horse is a multiple acceptor; the
                    // grid is given Randwick race 2's runners in its own columns instead.
                    var grid = Find<DataGridView>(view, "dgvMultipleAcceptors");
                    grid.Visible = true;
                    // Replaces whatever the view bound with a list filtered to one race, so any
                    // row that is double-clicked leads to Randwick race 2.
                    grid.DataSource = MeetingLoader.Instance.GetRaceHorseInfosByDate(RandwickDay).Where(item => item.Track == "Randwick" && item.RaceNumber == 2).ToList();
                    // Subscribed before the double click, so a close made by the handler is
                    // recorded.
                    view.FormClosed += (sender, e) => closed = true;
                    // Invokes the protected handler directly for column 4 of the second row, as a
                    // user double click would, which raises CellDoubleClick on the grid.
                    Call(grid, typeof(DataGridView), "OnCellDoubleClick", new DataGridViewCellEventArgs(4, 1));
                });
                // Read after the modal view has closed and the menu click has returned, so it
                // shows the race the window moved to.
                race = CurrentRace(form);
                form.Dispose();
            });
            Assert.True(closed);
            Assert.Equal("Randwick 2", race);
        }

        /// <summary>
        /// A today's starters row is a runner, not a black book entry (both rows start with an Id).
        /// The sample has no meeting today, so the starters are given Randwick race 2's runners.
        /// </summary>
        [Fact]
        public void GoToHorseFromAStartersRowSelectsItsRaceAndClosesBothViews()
        {
            var closed = false;
            var blackBookClosed = false;
            var race = string.Empty;
            UiRunner.Run(() =>
            {
                var form = Start();
                var view = new TodaysStartersView();
                // The view is built directly instead of through a menu. The window's GoToHorse is
                // bound by name as the GoToHorse callback, and the second callback only records
                // that it was called.
                view.BindData(MeetingLoader.Instance.GetRaceHorseInfosByDate(RandwickDay).Where(item => item.Track == "Randwick" && item.RaceNumber == 2).ToList(),
                    (GoToHorse)Delegate.CreateDelegate(typeof(GoToHorse), form, "GoToHorse"), () => blackBookClosed = true);
                view.FormClosed += (sender, e) => closed = true;
                // Shown modelessly, so Show returns at once and the double click below reaches a
                // live view.
                view.Show();
                // Column 4 of the second row, raised through the protected handler as in the test
                // above.
                Call(Find<DataGridView>(view, "dgvStarters"), typeof(DataGridView), "OnCellDoubleClick", new DataGridViewCellEventArgs(4, 1));
                race = CurrentRace(form);
                form.Dispose();
            });
            // Both must hold: the starters view closed itself and it also called the close
            // callback it was given.
            Assert.True(closed && blackBookClosed);
            Assert.Equal("Randwick 2", race);
        }

        [Fact]
        public void SavingABlackBookHorseMarksItInTheRaceGrid()
        {
            Type cell = null;
            try
            {
                UiRunner.Run(() =>
                {
                    var form = Start();
                    OpenMenu<BlackBookView>(form, "miBlackBook", view =>
                    {
                        // Added to the singleton's list while the view is open and then saved
                        // through the view's button. The expiry a day from now keeps the entry
                        // current when the save is handled.
                        BlackBookManager.Instance.Data.Add(new BlackBook { Id = Guid.NewGuid(), Type = BlackBookType.Horse, Horse = "Silver Comet", ExpirationDate = DateTime.Now.AddDays(1) });
                        Click(view, "btnSaveBlackBook");
                    });
                    // Read after the view has closed. Single requires exactly one row for the
                    // horse in the starting race grid, and only the type of that row's horse cell
                    // is kept.
                    cell = Find<DataGridView>(form, "dgvRace").Rows.Cast<DataGridViewRow>()
                        .Single(row => Equals(row.Cells["colHorse"].Value, "Silver Comet")).Cells["colHorse"].GetType();
                    form.Dispose();
                });
            }
            finally
            {
                // Runs even when Run throws. It removes every entry with that horse name and saves
                // again, so the stored black book no longer lists it.
                BlackBookManager.Instance.Data.RemoveAll(item => item.Horse == "Silver Comet");
                BlackBookManager.Instance.SaveData();
            }
            // The marking is checked by cell type, not by look.
            Assert.Equal(typeof(TextAndImageCell), cell);
        }

        [Fact]
        public void AJockeyTrainerPairFindsOnlyTheRunnersWithBothNames()
        {
            // A Bennett rides Silver Comet, trained by G Halloran; D Pryce trains other runners.
            var pair = new BlackBook { Id = Guid.NewGuid(), Type = BlackBookType.JockeyTrainer, Jockey = "A Bennett", Trainer = "D Pryce", ExpirationDate = DateTime.Now.AddDays(1) };
            // Each runner found is stored with the trainer of the pass that found it, so the
            // expected list shows the first pass finding nothing.
            var starters = new List<string>();
            try
            {
                UiRunner.Run(() =>
                {
                    var form = Start();
                    var view = new BlackBookView();
                    // The same object is changed in place in the loop below, so each pass queries
                    // one entry with a different trainer.
                    BlackBookManager.Instance.Data.Add(pair);
                    foreach (var trainer in new[] { "D Pryce", "G Halloran" })
                    {
                        pair.Trainer = trainer;
                        // GetRaceHorseInfoListByDate is private, so it is looked up on
                        // BlackBookView. The ticks are wrapped in a DateTime so that the overload
                        // taking a DateTime is chosen.
                        starters.AddRange(((List<RaceHorseInfo>)Call(view, typeof(BlackBookView), "GetRaceHorseInfoListByDate", new DateTime(RandwickDay)))
                            .Select(item => $"{trainer}: {item.HorseName}"));
                    }
                    view.Dispose();
                    form.Dispose();
                });
            }
            finally
            {
                // Removed from the in-memory list only; no save follows here.
                BlackBookManager.Instance.Data.Remove(pair);
            }
            Assert.Equal(new[] { "G Halloran: Silver Comet" }, starters);
        }

        [Fact]
        public void SavingAFormulaFillsItsCnsColumn()
        {
            // The column checked later is colCNS1, matching Number 1, and the formula has a single
            // parameter added in Standard mode.
            var formula = new Formula
            {
                Id = Guid.NewGuid(), Active = true, Number = 1, Mode = FormulaMode.Standard,
                Parameters = new List<FormulaParameter> { new FormulaParameter { Name = "TN", OperationType = OperationType.Add } }
            };
            var values = new List<object>();
            try
            {
                UiRunner.Run(() =>
                {
                    var form = Start();
                    OpenMenu<ConsensisView>(form, "miConsensus", view =>
                    {
                        FormulasManager.Instance.Formulas.Formulas.Add(formula);
                        Click(view, "btnSaveFormula");
                    });
                    // Rows are ordered by their tab number cell before reading, so the expectation
                    // does not depend on how the grid happens to be sorted. The five values match
                    // the five runners of the starting race.
                    values.AddRange(Find<DataGridView>(form, "dgvConsensus").Rows.Cast<DataGridViewRow>()
                        .OrderBy(row => row.Cells["colTabNo"].Value).Select(row => row.Cells["colCNS1"].Value));
                    form.Dispose();
                });
            }
            finally
            {
                // Removed and saved even when Run throws, so the stored formulas no longer hold
                // it.
                FormulasManager.Instance.Formulas.Formulas.Remove(formula);
                FormulasManager.Instance.SaveFormulas();
            }
            // Standard mode gives 24 points to the first runner by tab number, one less to each next.
            Assert.Equal(new object[] { 24.0, 23.0, 22.0, 21.0, 20.0 }, values);
        }

        [Fact]
        public void EditingAFormulaKeepsAFractionalCoefficientWhereTheDecimalSeparatorIsAComma()
        {
            var formula = new Formula
            {
                Id = Guid.NewGuid(), Active = true, Number = 1, Mode = FormulaMode.Standard,
                Parameters = new List<FormulaParameter> { new FormulaParameter { Name = "TN", OperationType = OperationType.Add, Coefficient = 0.5 } }
            };
            // Added before Run, so the consensus view lists it as soon as it opens.
            FormulasManager.Instance.Formulas.Formulas.Add(formula);
            try
            {
                UiRunner.Run(() =>
                {
                    var form = Start();
                    OpenMenu<ConsensisView>(form, "miConsensus", view =>
                    {
                        var grid = Find<DataGridView>(view, "dgvFormulas");
                        // The selection is cleared first so that only this formula's row is
                        // selected when Edit reads the selection. Single fails if the grid shows
                        // this object in more than one row.
                        grid.ClearSelection();
                        grid.Rows.Cast<DataGridViewRow>().Single(row => row.DataBoundItem == formula).Selected = true;
                        // Registered before Edit is clicked. The edit view is saved without any
                        // change, so the coefficient can only change through the way the view
                        // formats and reads back its own text.
                        UiRunner.OnModal<FormulaView>(edit => Click(edit, "btnSave"));
                        var culture = Thread.CurrentThread.CurrentCulture;
                        // German formatting uses a comma as the decimal separator. It is set only
                        // around the Edit click, which blocks while the edit view opens, saves and
                        // closes, so both the formatting and the parsing happen under it.
                        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                        try
                        {
                            Click(view, "btnEdit");
                        }
                        finally
                        {
                            // Restored in finally so later code on this thread keeps the original
                            // culture even if Edit throws.
                            Thread.CurrentThread.CurrentCulture = culture;
                        }
                    });
                    form.Dispose();
                });
            }
            finally
            {
                FormulasManager.Instance.Formulas.Formulas.Remove(formula);
            }
            // Compares the exact double held by the same object the edit view changed.
            Assert.Equal(0.5, formula.Parameters.Single().Coefficient);
        }

        [Fact]
        public void SavingAFormulaWithAnEmptyCoefficientOrRankAsksForANumberAndAddsNothing()
        {
            // Cleared so the final Contains looks only at messages raised in this test.
            UiRunner.Messages.Clear();
            // The formula count before the test, compared at the end to show that neither save
            // added a formula.
            var count = FormulasManager.Instance.Formulas.Formulas.Count;
            var open = false;
            UiRunner.Run(() =>
            {
                var form = Start();
                OpenMenu<ConsensisView>(form, "miConsensus", view =>
                {
                    UiRunner.OnModal<FormulaView>(add =>
                    {
                        ((CheckBox)add.Controls["checkBoxStandardTN"]).Checked = true;
                        // A ticked parameter whose coefficient box is empty.
                        add.Controls["textBoxStandardTN"].Text = string.Empty;
                        Click(add, "btnSave");
                        // Visible is still true after Save only if the view refused to close.
                        open = add.Visible;

                        // An empty rank box in advanced mode.
                        Find<RadioButton>(add, "rbAdvance").Checked = true;
                        ((CheckBox)add.Controls["checkBoxAdvancedTN"]).Checked = true;
                        // The first text box in the panel is taken as the rank box.
                        add.Controls["panelTN"].Controls.OfType<TextBox>().First().Text = string.Empty;
                        Click(add, "btnSave");
                        // With &=, open stays true only if both saves left the view open.
                        open &= add.Visible;
                    });
                    // Clicked after the nested handler is registered, so the add view opens
                    // modally inside this click and both attempts run there.
                    Click(view, "btnAddFormula");
                });
                form.Dispose();
            });
            Assert.True(open);
            // An unchanged count shows that neither rejected save added a formula.
            Assert.Equal(count, FormulasManager.Instance.Formulas.Formulas.Count);
            Assert.Contains(UiRunner.Messages, item => item.Contains("coefficient"));
        }

        [Fact]
        public void FilterSaveThatExcludesARaceDropsItFromTheDayAndTheMeetingsTabs()
        {
            // Kept so that finally can put the filter back as it was.
            var distanceTo = FilterSettingsManager.Instance.Data.DistanceTo;
            var races = new List<int>();
            var tabs = 0;
            try
            {
                UiRunner.Run(() =>
                {
                    var form = Start();
                    // The boxed long selects the SelectDay overload that takes the day as ticks.
                    Call(form, typeof(MainForm), "SelectDay", RandwickDay);
                    OpenMenu<FilterSettingsView>(form, "miFilter", view =>
                    {
                        // The bound is below both race 2 distances and above both race 1
                        // distances.
                        Find<TextBox>(view, "tbDistanceTo").Text = "1300";
                        Click(view, "btnSave");
                    });
                    // One entry per race left on the day after the save, so two meetings each
                    // keeping only race 1 give 1, 1.
                    races.AddRange(((List<ShortRaceInfo>)Field(form, "_dayRaces")).Select(item => item.RN));
                    // Counts the tabs of the meeting shown after the filter change.
                    tabs = Find<TabControl>(form, "tcRaces").TabPages.Count;
                    form.Dispose();
                });
            }
            finally
            {
                // The bound is restored and saved. GetShortRaceInfosByDate is then called for the
                // day again; its result is discarded, so only its effect on the loader matters.
                FilterSettingsManager.Instance.Data.DistanceTo = distanceTo;
                FilterSettingsManager.Instance.SaveData();
                MeetingLoader.Instance.GetShortRaceInfosByDate(RandwickDay, MeetingOrder.Time);
            }
            // Race 2 is 1400m at Randwick and 1600m at Flemington; Flemington's tabs are Meeting, 1
            // and Results.
            Assert.Equal(new[] { 1, 1 }, races);
            Assert.Equal(3, tabs);
        }

        [Fact]
        public void FilterSaveWithAnEmptyRangeBoxAsksForNumbersAndKeepsTheFilter()
        {
            UiRunner.Messages.Clear();
            // Compared at the end to show that the rejected save left the stored bound unchanged.
            var distanceTo = FilterSettingsManager.Instance.Data.DistanceTo;
            var open = false;
            UiRunner.Run(() =>
            {
                var form = Start();
                OpenMenu<FilterSettingsView>(form, "miFilter", view =>
                {
                    // An empty upper bound, which the view has to reject.
                    Find<TextBox>(view, "tbDistanceTo").Text = string.Empty;
                    Click(view, "btnSave");
                    // Still visible after Save means the view did not close.
                    open = view.Visible;
                });
                form.Dispose();
            });
            Assert.True(open);
            Assert.Equal(distanceTo, FilterSettingsManager.Instance.Data.DistanceTo);
            Assert.Contains(UiRunner.Messages, item => item.Contains("whole numbers"));
        }

        [Fact]
        public void ADayLeftWithNoRacesShowsNoRaceTabsRunnersOrResults()
        {
            var counts = new List<int>();
            var resultsShown = new List<bool>();
            try
            {
                UiRunner.Run(() =>
                {
                    // Shown, so that the Results tab's control is seen as shown or hidden.
                    var form = new MainForm();
                    // Shown instead of started through Start, so StartProgram does not run and
                    // SelectDay alone picks the day.
                    UiRunner.Show(form);
                    Call(form, typeof(MainForm), "SelectDay", RandwickDay);
                    var races = Find<TabControl>(form, "tcRaces");
                    var results = Find<RaceResultsControl>(form, "raceResultsControl");
                    // The last tab is Results, so this shows the results control before the filter
                    // change.
                    races.SelectedIndex = races.TabPages.Count - 1;
                    resultsShown.Add(results.Visible);
                    OpenMenu<FilterSettingsView>(form, "miFilter", view =>
                    {
                        // Unticking the Australia box leaves this day with no race, because both
                        // of its meetings are Australian.
                        Find<CheckBox>(view, "cbAustralia").Checked = false;
                        Click(view, "btnSave");
                    });
                    // Tab count, race grid rows and first last-start grid rows, read after the
                    // save.
                    counts.AddRange(new[] { races.TabPages.Count, Find<DataGridView>(form, "dgvRace").Rows.Count, Find<DataGridView>(form, "dgvLS1").Rows.Count });
                    // The last tab is selected again, which is now Results among Meeting and
                    // Results, to see whether the results control still shows.
                    races.SelectedIndex = races.TabPages.Count - 1;
                    resultsShown.Add(results.Visible);
                    form.Dispose();
                });
            }
            finally
            {
                // The box is turned back on and saved, and the day's short races are asked for
                // again as in the filter test above.
                FilterSettingsManager.Instance.Data.Australia = true;
                FilterSettingsManager.Instance.SaveData();
                MeetingLoader.Instance.GetShortRaceInfosByDate(RandwickDay, MeetingOrder.Time);
            }
            // Meeting and Results only, and the Results tab shows the race shown before no more.
            Assert.Equal(new[] { 2, 0, 0 }, counts);
            Assert.Equal(new[] { true, false }, resultsShown);
        }

        [Fact]
        public void MeetingOrderChosenBesideTheDayListOrdersTheDaysRacesByTrack()
        {
            var races = new List<string>();
            UiRunner.Run(() =>
            {
                var form = Start();
                Call(form, typeof(MainForm), "SelectDay", RandwickDay);
                var order = Find<ComboBox>(form, "cbMeetingOrder");
                // Setting SelectedItem does not raise SelectionChangeCommitted, which only a user
                // choice raises. The protected handler is therefore called directly to run the
                // window's reaction.
                order.SelectedItem = MeetingOrder.Track;
                Call(order, typeof(ComboBox), "OnSelectionChangeCommitted", EventArgs.Empty);
                // Track then race number for each race left on the day, in the new order.
                races.AddRange(((List<ShortRaceInfo>)Field(form, "_dayRaces")).Select(item => $"{item.Track} {item.RN}"));
                form.Dispose();
            });
            Assert.Equal(new[] { "Flemington 1", "Flemington 2", "Randwick 1", "Randwick 2" }, races);
        }

        [Fact]
        public void UserRatingsSaveShowsTheTickedColumns()
        {
            var visible = new List<bool>();
            try
            {
                UiRunner.Run(() =>
                {
                    var form = Start();
                    OpenMenu<UserRatingsSettingsView>(form, "miUserRatings", view =>
                    {
                        // One column is turned on and two are turned off, so the asserts catch a
                        // change in either direction.
                        Find<CheckBox>(view, "cbCR1").Checked = true;
                        Find<CheckBox>(view, "cbGAP1").Checked = false;
                        Find<CheckBox>(view, "cbMyCalc1").Checked = false;
                        Click(view, "btnSave");
                    });
                    var pvtRtgs = Find<DataGridView>(form, "dgvPvtRtgs");
                    // Two columns of one grid and one column of another, read after the view
                    // closed and the window applied the settings.
                    visible.AddRange(new[] { pvtRtgs.Columns["colCR1"].Visible, pvtRtgs.Columns["colGAP1"].Visible, Find<DataGridView>(form, "dgvMyCalc").Columns["colMYCALC1"].Visible });
                    form.Dispose();
                });
            }
            finally
            {
                UserRatingsManager.Instance.Data.CR1 = false;
                UserRatingsManager.Instance.SaveData();
            }
            Assert.Equal(new[] { true, false, false }, visible);
        }

        [Fact]
        public void SearchForASampleHorseGoesToItsRace()
        {
            var matches = new List<string>();
            var race = string.Empty;
            UiRunner.Run(() =>
            {
                var form = Start();
                Call(form, typeof(MainForm), "SelectDay", RandwickDay);
                // Chosen before the text is set, so the search runs as a horse search.
                Find<ComboBox>(form, "cbSearchType").SelectedItem = SearchType.Horse;
                // A lower-case fragment: the expected match shows that matching ignores case.
                Find<TextBox>(form, "tbSearch").Text = "misty";
                var results = Find<ComboBox>(form, "cbSearchResults");
                // Each result item is a tuple of the runner and its display text, and only the
                // text is compared.
                matches.AddRange(results.Items.Cast<Tuple<RaceHorseInfo, string>>().Select(item => item.Item2));
                results.SelectedIndex = 0;
                // As with the meeting order box, the committed-selection handler is called
                // directly because setting SelectedIndex does not raise it.
                Call(results, typeof(ComboBox), "OnSelectionChangeCommitted", EventArgs.Empty);
                race = CurrentRace(form);
                form.Dispose();
            });
            Assert.Equal(new[] { "Misty Harbour: Misty Harbour, Randwick R2" }, matches);
            Assert.Equal("Randwick 2", race);
        }

        [Fact]
        public void ReloadShowsADataFileChangedAfterTheStart()
        {
            // A new folder with a random name under the temp path, so the race file can be changed
            // without touching the sample folder.
            var copy = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            // Copies only the top-level files of the sample folder.
            foreach (var file in Directory.GetFiles(TestEnvironment.DataFolder)) File.Copy(file, Path.Combine(copy, Path.GetFileName(file)));
            // Set before Start, so the window loads its data from the copy.
            MainSettingsManager.Instance.Data.BetSelectorFolder = copy;
            var names = new List<string>();
            try
            {
                UiRunner.Run(() =>
                {
                    var form = Start();
                    string RaceName()
                    {
                        // Page 0 is the Meeting tab, so page 1 is the first race. Its name label
                        // ends with the page's Tag.
                        var page = Find<TabControl>(form, "tcRaces").TabPages[1];
                        return page.Controls.Find("lbRaceName" + page.Tag, false)[0].Text;
                    }
                    names.Add(RaceName());
                    // Eagle Farm race 1 renamed in its fixed-width race file.
                    var races = Path.Combine(copy, "EAG1212R.DBF");
                    // Latin-1 maps every byte to one char and back, so the file's bytes survive
                    // the round trip. Both names are 11 characters, which keeps every fixed-width
                    // record the same length.
                    var latin1 = System.Text.Encoding.GetEncoding("ISO-8859-1");
                    File.WriteAllText(races, File.ReadAllText(races, latin1).Replace("Ascot Plate", "Ascot Stake"), latin1);
                    // The name is read again after the reload to show that the window picked up
                    // the changed file.
                    ClickMenu(form, "miReload");
                    names.Add(RaceName());
                    form.Dispose();
                });
            }
            finally
            {
                // Points back at the sample folder, clears both loaders' caches and loads the
                // sample data again, so later tests do not read the renamed race. The copy is
                // deleted last, once nothing reads from it.
                MainSettingsManager.Instance.Data.BetSelectorFolder = TestEnvironment.DataFolder;
                MeetingLoader.Instance.ClearData();
                RatesLoader.Instance.ClearData();
                TestEnvironment.LoadData();
                Directory.Delete(copy, true);
            }
            Assert.Equal(new[] { "Ascot Plate", "Ascot Stake" }, names);
        }

        [Fact]
        public void SpeedMapPlacesTheRacesRunnersByTheirSpeedMapType()
        {
            var places = new List<string>();
            UiRunner.Run(() =>
            {
                var form = Start();
                OpenMenu<BaseForm>(form, "miSpeedMap", view =>
                {
                    // The map's column of each runner, and the button of its type under the map.
                    var columns = Find<DataGridView>(view, "dgv").Rows.Cast<DataGridViewRow>().SelectMany(row => row.Cells.OfType<HorseDataGridViewTextBoxCell>())
                        .ToDictionary(cell => (string)Field(cell, "_name"), cell => cell.ColumnIndex);
                    // Each row of the runner list gives a name, its one selected type button and
                    // the map column that the name maps to.
                    foreach (DataGridViewRow row in Find<DataGridView>(view, "dgvHorseInfos").Rows)
                    {
                        var name = row.Cells[0].Value.ToString();
                        // Single requires exactly one button per row with SelectedCell set, and
                        // columns[name] throws KeyNotFoundException for a runner missing from the
                        // map.
                        places.Add($"{name} {row.Cells.OfType<SpeedMapGridViewButtonCell>().Single(cell => cell.SelectedCell).Value} {columns[name]}");
                    }
                });
                form.Dispose();
            });
            // Eagle Farm race 1; the track is run anticlockwise, so the leaders' L1 is the last column.
            Assert.Equal(new[] { "Tropic Dancer OP2 6", "Silver Comet L1 11", "Coral Baron OP1 7", "Harbour Echo L2 10", "Mango Ridge P2 8" }, places);
        }

        [Fact]
        public void MeetingResultsListTheMeetingsRacesWithTheirPlacegetters()
        {
            var races = new List<string>();
            UiRunner.Run(() =>
            {
                var form = Start();
                // Day ticks, track and race number, boxed so that they select the long, string and
                // int overload.
                Call(form, typeof(MainForm), "SelectRace", RandwickDay, "Randwick", 1);
                // Cells 0, 1 and 12 to 14 of each row are joined with spaces; in the expected rows
                // these are the race number, the race name and the three placegetters.
                OpenMenu<Results>(form, "miMeetingResults", view => races.AddRange(Find<DataGridView>(view, "dgvResults").Rows.Cast<DataGridViewRow>()
                    .Select(row => string.Join(" ", new[] { 0, 1, 12, 13, 14 }.Select(index => row.Cells[index].Value)))));
                form.Dispose();
            });
            Assert.Equal(new[] { "1 Harbourside Maiden Plate 1 3 2", "2 Coogee Bay Handicap 1 3 5" }, races);
        }

        [Fact]
        public void WinnerTimesStoreTheTimesOfTheFormFilesWinners()
        {
            // Warwick Farm 4 Nov race 5, won by Copper Sovereign, is in Randwick's form file; its
            // stored time is made wrong first, and every day is taken again.
            var race = new RaceRating { Date = new DateTime(2026, 11, 4).Ticks, Track = "Warwick Farm", RaceNumber = 5, RT = 1 };
            RaceRatingDao.Save(race);
            // Kept so that finally can restore it.
            var lastDate = MainSettingsManager.Instance.Data.WinnerTimeLastDate;
            // Zero as the last date, so the run covers the form file's days again.
            MainSettingsManager.Instance.Data.WinnerTimeLastDate = 0;
            try
            {
                UiRunner.Run(() =>
                {
                    var form = Start();
                    // The view's own worker handler, run on the window's thread as SlipTests runs it.
                    OpenMenu<RaceStrengthView>(form, "miWinnerTimes", view => Call(view, typeof(RaceStrengthView), "bw_DoWork", Field(view, "bw"), new DoWorkEventArgs(null)));
                    form.Dispose();
                });
            }
            finally
            {
                MainSettingsManager.Instance.Data.WinnerTimeLastDate = lastDate;
                MainSettingsManager.Instance.SaveData();
            }
            // The stored value for that race after the run, replacing the 1 saved above.
            Assert.Equal(82.06, RaceRatingDao.Get(race.Date, race.Track, race.RaceNumber).RT);
        }

        [Fact]
        public void WinnerTimesCancelledDuringTheRunAreReportedCancelled()
        {
            var cancelled = false;
            UiRunner.Run(() =>
            {
                var form = Start();
                OpenMenu<RaceStrengthView>(form, "miWinnerTimes", view =>
                {
                    // Cancel pressed while the worker's handler runs, as in the test above.
                    var worker = (BackgroundWorker)Field(view, "bw");
                    // Kept in a local so that the Cancel flag the handler sets can be read
                    // afterwards.
                    var args = new DoWorkEventArgs(null);
                    // CancelAsync before the handler runs sets CancellationPending. It throws
                    // InvalidOperationException unless the worker supports cancellation.
                    worker.CancelAsync();
                    Call(view, typeof(RaceStrengthView), "bw_DoWork", worker, args);
                    // The handler reports the cancellation through the Cancel flag of these args.
                    cancelled = args.Cancel;
                });
                form.Dispose();
            });
            Assert.True(cancelled);
        }

        [Fact]
        public void ChoosingACrFigureSavesItAndTheRaceGridsCrFollowsIt()
        {
            // Northern Ember's latest start, Rosehill on 21 Nov race 6, has a race rating; the
            // Calculated figure takes his first start after a spell, Rosehill on 22 Aug, which has none.
            RaceRatingDao.Save(new RaceRating { Date = new DateTime(2026, 11, 21).Ticks, Track = "Rosehill", RaceNumber = 6, RaceStrength = 80 });
            var figure = MainSettingsManager.Instance.Data.CRFigure;
            // Starts from the Calculated figure so that the menu click below is a real change.
            MainSettingsManager.Instance.Data.CRFigure = CRFigure.Calculated;
            var values = new List<object>();
            var saved = string.Empty;
            try
            {
                UiRunner.Run(() =>
                {
                    var form = Start();
                    Call(form, typeof(MainForm), "SelectRace", RandwickDay, "Randwick", 2);
                    // Reads the horse's rating cell from the plus grid each time it is called, so
                    // the two reads show the value before and after the click.
                    object Cr() => Find<DataGridView>(form, "dgvPlus").Rows.Cast<DataGridViewRow>().Single(row => Equals(row.Cells["colHorse"].Value, "Northern Ember")).Cells["colRatingPlus"].Value;
                    values.Add(Cr());
                    // The click changes the figure and saves the settings; the saved file is read
                    // next and checked in the assert.
                    ClickMenu(form, "miCRFigureLastStart");
                    values.Add(Cr());
                    saved = File.ReadAllText(PathHelper.GetMainSettingsFile());
                    form.Dispose();
                });
            }
            finally
            {
                MainSettingsManager.Instance.Data.CRFigure = figure;
                MainSettingsManager.Instance.SaveData();
            }
            Assert.Contains("<CRFigure>LastStart</CRFigure>", saved);
            Assert.Equal(new object[] { 0.0, 75.2 }, values);
        }
    }
}
