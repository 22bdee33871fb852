/*
 * Gives each of the program's per-user files a full path inside one shared folder, and makes sure
 * that folder exists on every call so a caller can open or write the file at once. The files
 * themselves are never created here, and every getter goes through GetFile, so changing the folder
 * name or its root moves all of them together.
 */
using System;
using System.IO;

namespace HorseRacing.Common.Helpers
{
    /// <summary>
    /// The files the program keeps for the current user, in a folder it creates under the user's
    /// application data.
    /// </summary>
    public static class PathHelper
    {
        private static string GetFile(string name)
        {
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Horse");
            // CreateDirectory does nothing when the folder already exists, so calling a getter
            // many times is harmless; it throws if the folder cannot be made, and so does every
            // getter.
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, name);
        }

        public static string GetLogFile() => GetFile("Horse.log");

        public static string GetDatabaseFile() => GetFile("Horse.sqlite");

        public static string GetUserRatingsFile() => GetFile("UserRatings.xml");

        public static string GetBlackBookFile() => GetFile("BlackBook.xml");

        public static string GetFormulasFile() => GetFile("Formulas.xml");

        public static string GetReportSettingsFile() => GetFile("ReportSettings.xml");

        public static string GetFilterSettingsFile() => GetFile("FilterSettings.xml");

        public static string GetCRRatingFile() => GetFile("CRRating.xml");

        public static string GetMainSettingsFile() => GetFile("MainSettings.xml");
    }
}
