using System;
using System.IO;
using HorseRacing.Common;

namespace Horse.Tests
{
    /// <summary>
    /// Points the per-user folder at a fresh temporary folder and the data folder at stubs/data,
    /// once for the whole test run.
    /// </summary>
    public static class TestEnvironment
    {
        public static readonly string DataFolder;

        static TestEnvironment()
        {
            var home = Path.Combine(Path.GetTempPath(), "horse-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            Environment.SetEnvironmentVariable("APPDATA", home);
            var folder = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(folder, "stubs", "data")))
            {
                folder = Path.GetDirectoryName(folder.TrimEnd(Path.DirectorySeparatorChar));
            }
            DataFolder = Path.Combine(folder, "stubs", "data");
            MainSettingsManager.Instance.Data.BetSelectorFolder = DataFolder;
        }

        public static void Use()
        {
        }

        /// <summary>
        /// Loads the sample data with the tables that ship with the program, as MainForm does.
        /// </summary>
        public static void LoadData()
        {
            var tables = Path.Combine(Path.GetDirectoryName(DataFolder), "..", "Horse", "Data");
            string Table(string name) => File.ReadAllText(Path.Combine(tables, name));
            HorseRacing.BusinessLogic.MeetingLoader.Instance.LoadData(Table("Tracks.csv"), Table("RaceRatingAustralia.csv"), Table("RaceRatingNZ.csv"),
                Table("RaceRatingHK.csv"), Table("RaceRatingSingapore.csv"), Table("Classes.csv"));
        }
    }
}
