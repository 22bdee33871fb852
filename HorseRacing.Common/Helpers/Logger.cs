using System;
using System.IO;

namespace HorseRacing.Common.Helpers
{
    /// <summary>
    /// Appends lines to a log file in the application folder. Thread-safe, and it never throws.
    /// </summary>
    public static class Logger
    {
        private static readonly object Lock = new object();

        public static void Log(string message)
        {
            try
            {
                lock (Lock)
                {
                    File.AppendAllText(PathHelper.GetLogFile(), $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {message}{Environment.NewLine}");
                }
            }
            catch
            {
                // Logging must not break the caller.
            }
        }

        public static void Log(Exception exception)
        {
            Log(exception?.ToString());
        }
    }
}
