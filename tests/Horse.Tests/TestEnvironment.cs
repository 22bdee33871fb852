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
    }
}
