using System;
using System.Linq;
using HorseRacing.BusinessLogic;
using HorseRacing.Common;
using Xunit;

namespace Horse.Tests
{
    public class MeetingLoaderTests
    {
        private static readonly long SampleDay = new DateTime(2026, 12, 5).Ticks;

        public MeetingLoaderTests()
        {
            TestEnvironment.LoadData();
        }

        [Fact]
        public void LoadDataGivesTheSampleDaysRacesAndRunnersWithScratching()
        {
            var loader = MeetingLoader.Instance;
            Assert.Equal(new[] { "2026 12 12 Sat", "2026 12 05 Sat" }, loader.AvailableDays.Select(item => item.Item2));

            var races = loader.GetShortRaceInfosByDate(SampleDay, MeetingOrder.Time);
            Assert.Equal(new[] { "Flemington", "Randwick", "Flemington", "Randwick" }, races.Select(item => item.Track));
            Assert.Equal(new[] { 1, 1, 2, 2 }, races.Select(item => item.RN));

            var randwick = races.First(item => item.Track == "Randwick");
            var runners = loader.GetRaceHorseInfosByMeetingId(randwick.Id, 1);
            Assert.Equal(5, runners.Count);
            Assert.Equal(new[] { "Quiet Lantern" }, runners.Where(item => item.Scratching > 0).Select(item => item.Horse));
        }
    }
}
