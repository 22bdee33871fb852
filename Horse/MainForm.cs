using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HorseRacing.BusinessEntities;
using HorseRacing.BusinessLogic;
using HorseRacing.Common;
using HorseRacing.Common.Helpers;

namespace Horse
{
    /// <summary>
    /// The main window: the day list, the day's races, a tab per race and the results. It creates
    /// the program's parts and hands them to each other.
    /// </summary>
    public partial class MainForm : BaseForm
    {
        public new delegate void Close();

        private MeetingOrder _meetingOrder = MeetingOrder.Time;
        private long _dayTicks;
        private MeetingInfo _currentMeeting;
        private RaceInfo _currentRace;
        private List<ShortRaceInfo> _dayRaces = new List<ShortRaceInfo>();

        public MainForm()
        {
            InitializeComponent();
            InitializeGrids();
            InitializeMenus();
        }

        /// <summary>
        /// The race grids (MainForm.Grids.cs) and the menus (MainForm.Menus.cs).
        /// </summary>
        partial void InitializeGrids();

        partial void InitializeMenus();

        /// <summary>
        /// Fills the race grids for the current race.
        /// </summary>
        partial void BindRaceGrids();

        /// <summary>
        /// The licence check: the program runs only for a registered, active user whose licence
        /// has not expired.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            User user = null;
            try
            {
                user = LoggedUser.GetLoggedUser();
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            if (user == null)
            {
                MessageBox.Show(this, "This computer is not registered.", Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                BeginInvoke(new Action(base.Close));
                return;
            }

            if (user.Status != UserStatus.Active || user.LicenceExpDate < DateTime.Now)
            {
                MessageBox.Show(this, $"Your licence is not active. Please purchase one at {Settings.PurchasePage}", Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                BeginInvoke(new Action(base.Close));
                return;
            }

            StartProgram();
        }

        /// <summary>
        /// Everything behind the licence check: the data, then the day list.
        /// </summary>
        public void StartProgram()
        {
            LoadData();
            BindMeetingOrders();
            BindDays();
        }

        private static string ReadShippedTable(string name)
        {
            using (var stream = typeof(MainForm).Assembly.GetManifestResourceStream("Horse.Data." + name))
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }

        private void LoadData()
        {
            MeetingLoader.Instance.LoadData(ReadShippedTable("Tracks.csv"), ReadShippedTable("RaceRatingAustralia.csv"),
                ReadShippedTable("RaceRatingNZ.csv"), ReadShippedTable("RaceRatingHK.csv"),
                ReadShippedTable("RaceRatingSingapore.csv"), ReadShippedTable("Classes.csv"));
        }

        private void BindDays()
        {
            cbDays.DisplayMember = "Item2";
            cbDays.ValueMember = "Item1";
            cbDays.DataSource = MeetingLoader.Instance.AvailableDays;
            // Mono raises no change of selection when the list comes back empty.
            if (cbDays.Items.Count == 0) cbDays_SelectedIndexChanged(cbDays, EventArgs.Empty);
        }

        private void BindMeetingOrders()
        {
            cbMeetingOrder.DataSource = Enum.GetValues(typeof(MeetingOrder));
            cbMeetingOrder.SelectedItem = _meetingOrder;
        }

        private void cbMeetingOrder_SelectionChangeCommitted(object sender, EventArgs e)
        {
            _meetingOrder = (MeetingOrder)cbMeetingOrder.SelectedItem;
            BindDayRaces();
        }

        /// <summary>
        /// Selects a day of the day list; false when the list does not hold it.
        /// </summary>
        private bool SelectDay(long ticks)
        {
            var days = (List<Tuple<long, string>>)cbDays.DataSource;
            var index = days?.FindIndex(item => item.Item1 == ticks) ?? -1;
            if (index < 0) return false;
            if (cbDays.SelectedIndex != index) cbDays.SelectedIndex = index;
            return true;
        }

        private void cbDays_SelectedIndexChanged(object sender, EventArgs e)
        {
            _dayTicks = cbDays.SelectedItem is Tuple<long, string> day ? day.Item1 : 0;
            BindDayRaces();
        }

        /// <summary>
        /// The day's races in the order chosen beside the day list; with none, no race is shown.
        /// </summary>
        private void BindDayRaces()
        {
            _dayRaces = MeetingLoader.Instance.GetShortRaceInfosByDate(_dayTicks, _meetingOrder);
            dgvMeeting.DataSource = _dayRaces;
            if (_dayRaces.Count > 0)
            {
                SelectRace(_dayRaces[0].Id, _dayRaces[0].RN);
                return;
            }
            _currentMeeting = null;
            _currentRace = null;
            BindRaceTabs();
            BindRaceGrids();
        }

        private void dgvMeeting_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= _dayRaces.Count) return;
            var item = _dayRaces[e.RowIndex];
            SelectRace(item.Id, item.RN);
        }

        /// <summary>
        /// Selects a meeting and one of its races: the meeting's race tabs are built, and the
        /// race's tab is shown.
        /// </summary>
        private void SelectRace(Guid meetingId, int raceNumber)
        {
            if (_currentMeeting == null || _currentMeeting.Id != meetingId)
            {
                _currentMeeting = MeetingLoader.Instance.GetMeetingById(meetingId);
                BindRaceTabs();
            }

            var races = MeetingLoader.Instance.GetRaceInfosByMeetingId(meetingId);
            var index = races.FindIndex(item => item.RaceNumber == raceNumber);
            if (index < 0) return;
            if (tcRaces.SelectedIndex == index + 1)
            {
                ShowRace(races[index]);
            }
            else
            {
                tcRaces.SelectedIndex = index + 1;
            }
        }

        /// <summary>
        /// "Meeting", one tab per shown race of the current meeting, then "Results".
        /// </summary>
        private void BindRaceTabs()
        {
            tcRaces.SelectedIndexChanged -= tcRaces_SelectedIndexChanged;
            while (tcRaces.TabPages.Count > 2)
            {
                var page = tcRaces.TabPages[1];
                tcRaces.TabPages.Remove(page);
                page.Dispose();
            }

            var races = _currentMeeting == null ? new List<RaceInfo>() : MeetingLoader.Instance.GetRaceInfosByMeetingId(_currentMeeting.Id);
            var pages = TabHelper.GetListRaceTabs(races.Count);
            for (int i = 0; i < pages.Count; i++)
            {
                pages[i].Text = races[i].RaceNumber.ToString(CultureInfo.InvariantCulture);
                tcRaces.TabPages.Insert(i + 1, pages[i]);
                FillRaceLabels(pages[i], races[i]);
            }
            // The new pages are made hidden, and Mono shows one only on a change of selection.
            tcRaces.SelectedIndex = 0;
            tcRaces.SelectedIndexChanged += tcRaces_SelectedIndexChanged;
        }

        private static void SetLabel(TabPage page, string name, object text)
        {
            var label = page.Controls.Find(name + page.Tag, false).FirstOrDefault();
            if (label != null) label.Text = Convert.ToString(text, CultureInfo.InvariantCulture);
        }

        private void FillRaceLabels(TabPage page, RaceInfo race)
        {
            var meetingId = _currentMeeting.Id;
            SetLabel(page, "lbTrackName", _currentMeeting.Track);
            SetLabel(page, "lbRaceNumber", $"Race {race.RaceNumber}");
            SetLabel(page, "lbRaceDate", MeetingLoader.Instance.GetDisplayDateByMeetingId(meetingId));
            SetLabel(page, "lbRaceJump", race.Time);
            SetLabel(page, "lbRaceName", race.RaceName);
            SetLabel(page, "lbRaceDist", race.DistanceDisplay);
            SetLabel(page, "lbRaceClass", race.ClassOfRace);
            SetLabel(page, "lbRaceEarning", race.Earnings);
            SetLabel(page, "lbRaceClaim", race.ClaimingDisplay);
            SetLabel(page, "lbRaceWeight", race.LimitWeight);
            SetLabel(page, "lbRaceStarters", race.STRS);
            SetLabel(page, "lbRacePace", MeetingLoader.Instance.GetRacePace(meetingId, race.RaceNumber));

            var weather = MeetingLoader.Instance.GetWeather(meetingId);
            SetLabel(page, "lbRaceTrackCondition", weather?.TrackCondition ?? race.Going);
            SetLabel(page, "lbRaceWeather", weather?.WeatherForecast);
            SetLabel(page, "lbRaceRail", weather?.Rail);
            SetLabel(page, "lbRaceIrrigation", weather?.Irrigation);
            SetLabel(page, "lbRaceRainfall", weather?.Rainfall);

            var raceRating = MeetingLoader.Instance.CalculateGetRaceRating(_currentMeeting.Ticks, _currentMeeting.Track, race.RaceNumber);
            SetLabel(page, "lbActualRaceStrength", raceRating?.RaceStrength);
            var actualRating = MeetingLoader.Instance.GetActualRaceRating(_currentMeeting.Ticks, _currentMeeting.Track, race.ClassOfRace);
            SetLabel(page, "lbAveRaceStrength", actualRating?.ARS);
            MeetingLoader.Instance.CalculateMRRS(meetingId, race.RaceHorseInfos.Where(item => item.Scratching == 0).ToList(), _currentMeeting.Ticks, out var mrrs, out var mrbs);
            SetLabel(page, "lbMrrs", Math.Round(mrrs, 1));
            SetLabel(page, "lbMrbs", Math.Round(mrbs, 1));
            LayoutRaceLabels(page);
        }

        /// <summary>
        /// TabHelper puts a row's labels on one point; they are set side by side here, in the
        /// reverse of the order they were added, so each caption stands before its value.
        /// </summary>
        private static void LayoutRaceLabels(TabPage page)
        {
            var rows = page.Controls.Cast<Control>().Where(item => item is Label || item is PictureBox).Reverse()
                .GroupBy(item => Math.Max(item.Top, 10));
            foreach (var row in rows)
            {
                var x = 10;
                foreach (var control in row)
                {
                    control.Location = new System.Drawing.Point(x, row.Key);
                    x += control.Width + 4;
                }
            }
            var horsePanel = page.Controls.Find("pnHorse" + page.Tag, false).FirstOrDefault();
            if (horsePanel != null)
            {
                horsePanel.AutoSize = false;
                horsePanel.Location = new System.Drawing.Point(10, 155);
                // HorseDrawer's lowest row of pictures ends at y 228.
                horsePanel.Size = new System.Drawing.Size(page.ClientSize.Width - 20, 230);
                horsePanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            }
        }

        private void tcRaces_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tcRaces.SelectedTab == tpResults)
            {
                // With no race shown, the Results tab shows no race's results.
                raceResultsControl.Visible = _currentRace != null;
                raceResultsControl.BindHorseStats(_currentMeeting, _currentRace);
                return;
            }
            if (_currentMeeting == null) return;
            var races = MeetingLoader.Instance.GetRaceInfosByMeetingId(_currentMeeting.Id);
            var index = tcRaces.SelectedIndex - 1;
            if (index >= 0 && index < races.Count)
            {
                ShowRace(races[index]);
            }
        }

        private void ShowRace(RaceInfo race)
        {
            _currentRace = race;
            BindRaceGrids();
        }
    }
}
