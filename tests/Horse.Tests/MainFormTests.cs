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
            UiRunner.Messages.Clear();
            var daysCount = -1;
            var closed = false;
            UiRunner.Run(() =>
            {
                var form = new MainForm();
                var days = (ComboBox)form.Controls.Find("cbDays", true)[0];
                form.FormClosed += (sender, e) => closed = true;
                form.Show();
                for (var i = 0; i < 50 && !closed; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                daysCount = days.Items.Count;
            });
            Assert.Contains(UiRunner.Messages, item => item.Contains("not registered"));
            Assert.True(closed);
            Assert.Equal(0, daysCount);
        }
    }
}
