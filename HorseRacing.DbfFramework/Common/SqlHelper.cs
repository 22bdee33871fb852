/*
 * Stores and reads race ratings and per-track average times in a local SQLite database whose file
 * path comes from PathHelper. Every public read and write calls CreateDataBase first, so the file
 * and both tables exist before any query runs. Writes are upserts: each record is looked up by its
 * key columns with a parameterized select, and then an update or an insert is issued. The
 * single-record write runs at once. The list writes collect their update and insert statements
 * into one script and run it with a single ExecuteNonQuery call.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Text;
using System.Globalization;
using HorseRacing.Common.Helpers;
using HorseRacing.BusinessEntities.UserRatings;


namespace HorseRacing.DbfFramework.Common
{
    public static class SqlHelper
    {
        #region Internal containers
        /// <summary>
        /// Shared by every method. The file it points to may not exist yet when the class is first
        /// used, which is why each method calls CreateDataBase before touching it.
        /// </summary>
        private static SQLiteDatabase _sqliteDatabase = new SQLiteDatabase(PathHelper.GetDatabaseFile());
        #endregion


        #region Read methods
        /// <summary>
        /// Finds one race by date, track and race number. This is the same key WriteRaceRating
        /// matches on when it chooses between an update and an insert.
        /// </summary>
        public static DataTable GetRaceRating(long date, string track, int raceNumber)
        {
            SqlHelper.CreateDataBase();

            string sqlString = "select * from RaceRating where date = @date " +
                                                            "and track = @track " +
                                                            "and racenumber = @racenumber";

            return _sqliteDatabase.GetDataTable(sqlString, new SQLiteParameter("@date", date),
                                                            new SQLiteParameter("@track", track),
                                                            new SQLiteParameter("@racenumber", raceNumber));

        }
        /// <summary>
        /// Returns a whole meeting: every row for this date and track, whatever the race number.
        /// </summary>
        public static DataTable GetRaceRating(long date, string track)
        {
            SqlHelper.CreateDataBase();

            string sqlString = "select * from RaceRating where date = @date " +
                                                            "and track = @track";

            return _sqliteDatabase.GetDataTable(sqlString, new SQLiteParameter("@date", date),
                                                            new SQLiteParameter("@track", track));
        }
        /// <summary>
        /// Matches rows from every date at the track for one class and distance. Distance is
        /// compared by exact equality on the stored float.
        /// </summary>
        public static DataTable GetRaceRating(string track, string className, double distance)
        {
            SqlHelper.CreateDataBase();

            string sqlString = "select * from RaceRating where track = @track " +
                                                            "and class = @class " +
                                                            "and distance = @distance";

            return _sqliteDatabase.GetDataTable(sqlString, new SQLiteParameter("@track", track),
                                                            new SQLiteParameter("@class", className),
                                                            new SQLiteParameter("@distance", distance));

        }

        /// <summary>
        /// Uses the same track, class and distance key that WriteAverageTimeInfos uses for its
        /// upserts.
        /// </summary>
        public static DataTable GetAverageTime(string track, string className, double distance)
        {
            SqlHelper.CreateDataBase();

            string sqlString = "select * from AverageTimes where track = @track " +
                                                            "and class = @class " +
                                                            "and distance = @distance";

            return _sqliteDatabase.GetDataTable(sqlString, new SQLiteParameter("@track", track),
                                                            new SQLiteParameter("@class", className),
                                                            new SQLiteParameter("@distance", distance));
        }

        #endregion

        #region Create methods
        /// <summary>
        /// Creates the file when it is missing, then each table if it is absent. Because of "if not
        /// exists", repeated calls leave existing data untouched, so every other method can call
        /// this first without harm.
        /// </summary>
        public static void CreateDataBase()
        {
            if (!File.Exists(PathHelper.GetDatabaseFile()))
            {
                SQLiteConnection.CreateFile(PathHelper.GetDatabaseFile());
            }
            // The table has no primary key or unique constraint. One row per date, track and race
            // number holds only because the writers look a row up before inserting.
            _sqliteDatabase.ExecuteNonQuery(
                "create table if not exists RaceRating (date bigint, track varchar(50), racenumber int, racestrength float, rt float, st float, horse varchar(100), trackcondition varchar(50), distance float, class varchar(20), age varchar(20), rest varchar(20), margin float);");

            _sqliteDatabase.ExecuteNonQuery(
            "create table if not exists AverageTimes (track varchar(50), class varchar(50), distance float, averagetime float, count int)");
        }
        #endregion

        #region Write methods
        /// <summary>
        /// Upserts one rating. It selects by date, track and race number, then updates the matching
        /// rows if any were found, or inserts a new row.
        /// </summary>
        public static void WriteRaceRating(RaceRating raceRating)
        {
            SqlHelper.CreateDataBase();

            string sqlString = "select * from RaceRating where date = @date " +
                                                            "and track = @track " +
                                                            "and racenumber = @racenumber"; 

            DataTable dtMain = _sqliteDatabase.GetDataTable(sqlString, new SQLiteParameter("@date", raceRating.Date),
                                                            new SQLiteParameter("@track", raceRating.Track),
                                                            new SQLiteParameter("@racenumber", raceRating.RaceNumber));

            // Numeric fields equal to zero and empty text fields are left out of this map, so
            // those columns are not among the values written.
            Dictionary<string, string> values = BuildRaceRatingData(raceRating);

            if (dtMain.Rows.Count > 0)
            {
                // The where clause is plain text. Date and race number are formatted in directly,
                // and single quotes in the track are doubled, so a track A'B becomes 'A''B'. This
                // matches the quoting BuildRaceRatingData applies to the stored track value.
                _sqliteDatabase.Update(
                    "RaceRating",
                    values,
                    String.Format("date = {0} and track = '{1}' and racenumber = {2}",raceRating.Date,
                                                                                    raceRating.Track.Replace("'", "''"),
                                                                                    raceRating.RaceNumber));
            }
            else
            {
                _sqliteDatabase.Insert("RaceRating", values);
            }
        }
        /// <summary>
        /// Maps column names to text values. Date, track and race number are always added. Each
        /// optional number is added only when it is non-zero, and each optional string only when it
        /// is not null or empty. Numbers use the invariant culture, so a rating of 12.5 is written
        /// as "12.5" and never "12,5". Single quotes in every string are doubled. For example, a
        /// rating with RT 0 and Horse "" yields a map without "rt" and "horse" keys.
        /// </summary>
        private static Dictionary<string, string> BuildRaceRatingData(RaceRating raceRating)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            values.Add("date", raceRating.Date.ToString(CultureInfo.InvariantCulture));
            values.Add("track", raceRating.Track.Replace("'", "''"));
            values.Add("racenumber", raceRating.RaceNumber.ToString(CultureInfo.InvariantCulture));

            if (raceRating.RaceStrength != 0)
                values.Add("racestrength", raceRating.RaceStrength.ToString(CultureInfo.InvariantCulture));

            if (raceRating.RT != 0)
                values.Add("rt", raceRating.RT.ToString(CultureInfo.InvariantCulture));

            if (raceRating.ST != 0)
                values.Add("st", raceRating.ST.ToString(CultureInfo.InvariantCulture));

            if (raceRating.Distance != 0)
                values.Add("distance", raceRating.Distance.ToString(CultureInfo.InvariantCulture));

            if (raceRating.Margin != 0)
                values.Add("margin", raceRating.Margin.ToString(CultureInfo.InvariantCulture));

            if (!String.IsNullOrEmpty(raceRating.Class))
                values.Add("class", raceRating.Class.Replace("'", "''"));

            if (!String.IsNullOrEmpty(raceRating.Horse))
                values.Add("horse", raceRating.Horse.Replace("'", "''"));

            if (!String.IsNullOrEmpty(raceRating.TrackCondition))
                values.Add("trackcondition", raceRating.TrackCondition.Replace("'", "''"));

            if (!String.IsNullOrEmpty(raceRating.Age))
                values.Add("age", raceRating.Age.Replace("'", "''"));

            if (!String.IsNullOrEmpty(raceRating.Rest))
                values.Add("rest", raceRating.Rest.Replace("'", "''"));

            return values;
        }

        /// <summary>
        /// Batch upsert of average times. Each entry is looked up by track, class and distance, and
        /// the matching update or insert statement is appended to one script that runs once at the
        /// end. Every lookup sees the table as it was before the batch, so two entries with the
        /// same new key in one list both become inserts.
        /// </summary>
        public static void WriteAverageTimeInfos(List<RaceAverageTimeInfo> averageTimeInfos)
        {
            SqlHelper.CreateDataBase();
            

            StringBuilder sqlCommand = new StringBuilder();

            foreach (RaceAverageTimeInfo averageTimeInfo in averageTimeInfos)
            {
                string sqlString = "select * from AverageTimes where track = @track " +
                                                                "and class = @class " +
                                                                "and distance = @distance";


                DataTable dtMain = _sqliteDatabase.GetDataTable(sqlString, new SQLiteParameter("@track", averageTimeInfo.Track),
                                                                new SQLiteParameter("@class", averageTimeInfo.Class),
                                                                new SQLiteParameter("@distance", averageTimeInfo.Distance));

                // Unlike race ratings, all five columns are always written here, zero values
                // included.
                Dictionary<string, string> values = new Dictionary<string, string>();
                values.Add("track", averageTimeInfo.Track.Replace("'", "''"));
                values.Add("class", averageTimeInfo.Class.Replace("'", "''"));
                values.Add("distance", averageTimeInfo.Distance.ToString(CultureInfo.InvariantCulture));
                values.Add("averagetime", averageTimeInfo.AverageTime.ToString(CultureInfo.InvariantCulture));
                values.Add("count", averageTimeInfo.Count.ToString(CultureInfo.InvariantCulture));

                if (dtMain.Rows.Count > 0)
                {
                    // The where text repeats the key with quotes doubled and the distance in
                    // invariant culture, the same format used for the values themselves.
                    sqlCommand.AppendLine(_sqliteDatabase.UpdateCommand(
                        "AverageTimes",
                        values,
                        String.Format("track = '{0}' and class = '{1}' and distance = {2}", averageTimeInfo.Track.Replace("'", "''"),
                                                                                            averageTimeInfo.Class.Replace("'", "''"),
                                                                                            averageTimeInfo.Distance.ToString(CultureInfo.InvariantCulture))));
                }
                else
                {
                    sqlCommand.AppendLine(_sqliteDatabase.InsertCommand("AverageTimes", values));
                }
            }
            // There is no length check here, unlike the list version of WriteRaceRating, so an
            // empty list still reaches this call with an empty string.
            _sqliteDatabase.ExecuteNonQuery(sqlCommand.ToString());
        }

        /// <summary>
        /// Same lookup and upsert as the single-record version, but the statements are collected
        /// into one script, and each lookup sees the table state from before the batch.
        /// </summary>
        public static void WriteRaceRating(List<RaceRating> raceRatings)
        {
            SqlHelper.CreateDataBase();

            StringBuilder sqlCommand = new StringBuilder();

            foreach (RaceRating raceRating in raceRatings)
            {
                string sqlString = "select * from RaceRating where date = @date " +
                                                                "and track = @track " +
                                                                "and racenumber = @racenumber";

                DataTable dtMain = _sqliteDatabase.GetDataTable(sqlString, new SQLiteParameter("@date", raceRating.Date),
                                                                new SQLiteParameter("@track", raceRating.Track),
                                                                new SQLiteParameter("@racenumber", raceRating.RaceNumber));

                Dictionary<string, string> values = BuildRaceRatingData(raceRating);

                if (dtMain.Rows.Count > 0)
                {
                    sqlCommand.AppendLine(_sqliteDatabase.UpdateCommand(
                        "RaceRating",
                        values,
                        String.Format("date = {0} and track = '{1}' and racenumber = {2}", raceRating.Date,
                                                                                            raceRating.Track.Replace("'", "''"),
                                                                                            raceRating.RaceNumber)));
                }
                else
                {
                    sqlCommand.AppendLine(_sqliteDatabase.InsertCommand("RaceRating", values));
                }
            }
            // Skips the database call when the list produced no statements, for example when the
            // list is empty.
            if (sqlCommand.Length > 0)
            {
                _sqliteDatabase.ExecuteNonQuery(sqlCommand.ToString());
            }
        }



        #endregion
    }
}
