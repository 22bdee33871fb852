/*
 * Drives the real MainForm inside UiRunner.Run in two ways. On a normal start the licence check
 * must refuse and close the window before any days load. Calling StartProgram directly checks the
 * days, race grid and race tabs that it builds from the sample data. Values are copied into
 * captured locals and asserted after Run returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using HorseRacing.BusinessLogic;
using Xunit;

namespace Horse.Tests
{
    public class MainFormTests
    {
        public MainFormTests()
        {
            TestEnvironment.Use();
        }

        [Fact]
        public void LicenceCheckRefusesAndNothingBehindItRuns()
        {
            // Messages is static, so it is cleared first and the assert then sees only this run's
            // dialogs.
            UiRunner.Messages.Clear();
            var daysCount = -1;
            var closed = false;
            UiRunner.Run(() =>
            {
                var form = new MainForm();
                var days = (ComboBox)form.Controls.Find("cbDays", true)[0];
                form.FormClosed += (sender, e) => closed = true;
                form.Show();
                // Pumps events every 50 ms for at most 50 rounds, about 2.5 seconds, and stops as
                // soon as the form reports that it has closed.
                for (var i = 0; i < 50 && !closed; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                // An empty day list shows that nothing ran after the refused check.
                daysCount = days.Items.Count;
            });
            Assert.Contains(UiRunner.Messages, item => item.Contains("not registered"));
            Assert.True(closed);
            Assert.Equal(0, daysCount);
        }
    
        [Fact]
        public void BehindTheCheckTheWindowListsDaysRacesAndRaceTabs()
        {
            var days = new List<string>();
            var races = new List<string>();
            var tabs = new List<string>();
            var labels = new List<string>();
            UiRunner.Run(() =>
            {
                var form = new MainForm();
                form.StartProgram();
                var dayList = (ComboBox)form.Controls.Find("cbDays", true)[0];
                days.AddRange(dayList.Items.Cast<Tuple<long, string>>().Select(item => item.Item2));
                // Index 1 is the second, older day, 5 December. Selecting it fills the grid and
                // the race tabs read next.
                dayList.SelectedIndex = 1;
                var meeting = (DataGridView)form.Controls.Find("dgvMeeting", true)[0];
                races.AddRange(meeting.Rows.Cast<DataGridViewRow>().Select(row => $"{row.Cells[1].Value} {row.Cells[2].Value}"));
                var raceTabs = (TabControl)form.Controls.Find("tcRaces", true)[0];
                tabs.AddRange(raceTabs.TabPages.Cast<TabPage>().Select(page => page.Text));
                var page2 = raceTabs.TabPages[2];
                // Each race tab's labels are named with the tab's Tag appended, so the search uses
                // the page's Tag and does not recurse into child controls.
                labels.AddRange(new[] { "lbTrackName", "lbRaceName", "lbRaceDist", "lbRaceClass" }.Select(name => page2.Controls.Find(name + page2.Tag, false)[0].Text));
                form.Dispose();
            });
            Assert.Equal(new[] { "2026 12 12 Sat", "2026 12 05 Sat" }, days);
            Assert.Equal(new[] { "Flemington 1", "Randwick 1", "Flemington 2", "Randwick 2" }, races);
            Assert.Equal(new[] { "Meeting", "1", "2", "Results" }, tabs);
            Assert.Equal(new[] { "Flemington", "Maribyrnong Handicap", "1600m", "Benchmark 64" }, labels);
        }
    }
}
