/*
 * Checks small entity helpers and the DBF statistics converter on values built inside each test,
 * then round-trips the main settings through their XML file. The settings test edits the
 * MainSettingsManager singleton that other test classes also read. For that reason it puts the
 * data folder back in a finally block, whether or not the save succeeds.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using HorseRacing.BusinessEntities;
using HorseRacing.BusinessEntities.Horse;
using HorseRacing.Common;
using HorseRacing.Common.Helpers;
using HorseRacing.DbfFramework.Converter;
using Xunit;

namespace Horse.Tests
{
    public class CommonTests
    {
        public CommonTests()
        {
            // Runs before every test, because xUnit creates a new instance of the class for each
            // test.
            TestEnvironment.Use();
        }

        [Fact]
        public void RaceTimeIsParsedFromTimeOfRaceAndUnreadableTimeGivesMinValue()
        {
            // Surrounding spaces are ignored, so " 13:45 " gives 13:45 as the time of day. Text
            // that is not a time, and no text at all, give DateTime.MinValue instead of throwing.
            Assert.Equal(new TimeSpan(13, 45, 0), new RaceInfo { TimeOfRace = " 13:45 " }.DateTime.TimeOfDay);
            Assert.Equal(DateTime.MinValue, new RaceInfo { TimeOfRace = "TBA" }.DateTime);
            Assert.Equal(DateTime.MinValue, new RaceInfo().DateTime);
        }

        [Fact]
        public void MeetingDisplayValuePadsMonthAndDay()
        {
            // For 7 March 2026 the month and day each take two digits and the weekday is
            // shortened, giving "2026 03 07 Sat".
            Assert.Equal("2026 03 07 Sat", new MeetingInfo { RaceDate = new DateTime(2026, 3, 7) }.DisplayValue);
        }

        [Fact]
        public void ConverterReadsDbfStyleValues()
        {
            var table = new DataTable();
            table.Columns.Add("HORSE", typeof(string));
            table.Columns.Add("DATE", typeof(string));
            table.Columns.Add("HCR", typeof(decimal));
            table.Columns.Add("WIN%", typeof(decimal));
            table.Columns.Add("JOCKEY", typeof(string));
            // Each value in this row tests one rule, checked below: the trailing-padded name, the
            // day-first date text, the WIN% column name, the null jockey, and the BP column that
            // the table does not have at all.
            table.Rows.Add("Fast Lane      ", "05/03/2026", 7m, 12.5m, DBNull.Value);

            var item = StatisticsConverter.Convert(table).Single();

            Assert.Equal("Fast Lane", item.Horse);
            // "05/03/2026" is read day first, giving 5 March rather than 3 May.
            Assert.Equal(new DateTime(2026, 3, 5), item.DATE);
            Assert.Equal(7, item.HCR);
            Assert.Equal(12.5, item.WIN);
            Assert.Equal(string.Empty, item.JOCKEY);
            Assert.Equal(0, item.BP);
        }

        [Fact]
        public void ConverterReadsCsvDotDecimalsUnderCommaCulture()
        {
            var table = new DataTable();
            table.Columns.Add("WIN%", typeof(string));
            table.Rows.Add("12.5");
            var culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // Under de-DE the dot is a group separator, so a culture-bound parse of "12.5"
                // would give 125. The assert shows that the converter still reads 12.5.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                Assert.Equal(12.5, StatisticsConverter.Convert(table).Single().WIN);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void BreedingEndingInAHyphenGivesNoDamSire()
        {
            // Nothing follows the hyphen, so both entity types give an empty dam sire rather than
            // failing on the missing part.
            Assert.Equal(string.Empty, new RaceHorseInfo { Breeding = "Sire -" }.BreedingSecondBy);
            Assert.Equal(string.Empty, new RaceHorseStats { Breeding = "Sire -" }.BreedingSecondBy);
        }

        [Fact]
        public void MainSettingsAreReadBackAfterSave()
        {
            var data = MainSettingsManager.Instance.Data;
            data.CRFigure = CRFigure.BestValue;
            data.ColumnOrder = new SerializableDictionary<string, SortInfo>
            {
                ["dgvRace"] = new SortInfo { SortColumn = "TN", SortDirection = FormOrder.Descending, ColumnOrderItems = new System.Collections.Generic.List<ColumnOrderItem> { new ColumnOrderItem { ColumnIndex = 2, DisplayIndex = 0, Width = 40, Visible = true, Name = "Horse" } } }
            };
            // The accented folder name checks that non-ASCII text survives writing and reading the
            // XML file.
            data.BetSelectorFolder = Path.Combine(TestEnvironment.DataFolder, "Données");
            MainSettings read;
            try
            {
                MainSettingsManager.Instance.SaveData();
                read = (MainSettings)XmlHelper.XmlDeserializeFromString(File.ReadAllText(PathHelper.GetMainSettingsFile()), typeof(MainSettings));
            }
            finally
            {
                // The folder is restored even when saving throws, because MeetingLoaderTests reads
                // its jockey changes from this shared setting.
                data.BetSelectorFolder = TestEnvironment.DataFolder;
            }

            Assert.Equal(CRFigure.BestValue, read.CRFigure);
            Assert.Equal(Path.Combine(TestEnvironment.DataFolder, "Données"), read.BetSelectorFolder);
            var sortInfo = read.ColumnOrder["dgvRace"];
            Assert.Equal(FormOrder.Descending, sortInfo.SortDirection);
            Assert.Equal("Horse", sortInfo.ColumnOrderItems.Single().Name);
            Assert.Equal(40, sortInfo.ColumnOrderItems.Single().Width);
        }
    }
}
