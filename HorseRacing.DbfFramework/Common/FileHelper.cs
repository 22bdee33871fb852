using System;
using System.IO;
using System.Linq;
using HorseRacing.Common;

namespace HorseRacing.DbfFramework.Common
{
    /// <summary>
    /// The names of the provider's files. A meeting's files are the track code, the month and day
    /// and the file type, such as RAN1205R.DBF; the day's files are COM1205.DBF (form comments),
    /// RCM1205.DBF (race comments), SB1205.DBF and TB1205.DBF. They lie in the data folder or in a
    /// folder of it named after the year.
    /// </summary>
    public static class FileHelper
    {
        /// <summary>
        /// The full path of the named file in the folder or in its year folder, matched without
        /// regard to case; null when neither holds it.
        /// </summary>
        public static string FindFile(string folder, string name, int year)
        {
            foreach (var directory in new[] { folder, Path.Combine(folder, year.ToString()) })
            {
                if (!Directory.Exists(directory)) continue;
                var file = Directory.EnumerateFiles(directory)
                    .FirstOrDefault(item => string.Equals(Path.GetFileName(item), name, StringComparison.OrdinalIgnoreCase));
                if (file != null) return file;
            }
            return null;
        }

        public static string CreateDbfFileName(string trackCode, DateTime date, FileType fileType)
        {
            return $"{trackCode}{date:MMdd}{fileType}.DBF";
        }

        public static string CreateCommentDbfFileName(DateTime date)
        {
            return $"COM{date:MMdd}.DBF";
        }

        public static string CreateRaceCommentDbfFileName(DateTime date)
        {
            return $"RCM{date:MMdd}.DBF";
        }

        public static string CreateSBDbfFileName(DateTime date)
        {
            return $"SB{date:MMdd}.DBF";
        }

        public static string CreateTBDbfFileName(DateTime date)
        {
            return $"TB{date:MMdd}.DBF";
        }

        public static string CreateJockeyChangeFileName()
        {
            return Path.Combine(MainSettingsManager.Instance.Data.BetSelectorFolder, "JCHANGES.TXT");
        }

        public static string CreateJockeyTrainerRateFileName(string name)
        {
            return Path.Combine(MainSettingsManager.Instance.Data.BetSelectorFolder, name);
        }
    }
}
