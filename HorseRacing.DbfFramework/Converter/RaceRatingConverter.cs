using System.Collections.Generic;
using System.Data;
using System.Linq;
using HorseRacing.BusinessEntities.UserRatings;
using HorseRacing.Common.Helpers;
using HorseRacing.DbfFramework.Common;

namespace HorseRacing.DbfFramework.Converter
{
    public static class RaceRatingConverter
    {
        /// <summary>
        /// The first stored rating of the table, or null when it has none.
        /// </summary>
        public static RaceRating Convert(DataTable table)
        {
            return ConvertList(table).FirstOrDefault();
        }

        /// <summary>
        /// Reads rows of SqlHelper's RaceRating table.
        /// </summary>
        public static List<RaceRating> ConvertList(DataTable table)
        {
            return EntityMapper.Convert<RaceRating>(table, row => new RaceRating
            {
                Date = row.GetString("date").ConvertToLong(),
                Track = row.GetString("track"),
                RaceNumber = row.GetInt("racenumber"),
                RaceStrength = row.GetDouble("racestrength"),
                RT = row.GetDouble("rt"),
                ST = row.GetDouble("st"),
                Horse = row.GetString("horse"),
                TrackCondition = row.GetString("trackcondition"),
                Distance = row.GetDouble("distance"),
                Class = row.GetString("class"),
                Age = row.GetString("age"),
                Rest = row.GetString("rest"),
                Margin = row.GetDouble("margin")
            });
        }

        /// <summary>
        /// The first row of SqlHelper's AverageTimes table, or null when it has none.
        /// </summary>
        public static RaceAverageTimeInfo ConvertAverageTime(DataTable table)
        {
            return EntityMapper.Convert<RaceAverageTimeInfo>(table, row => new RaceAverageTimeInfo
            {
                Track = row.GetString("track"),
                Class = row.GetString("class"),
                Distance = row.GetDouble("distance"),
                AverageTime = row.GetDouble("averagetime"),
                Count = row.GetInt("count")
            }).FirstOrDefault();
        }

        /// <summary>
        /// Reads the shipped race-rating tables: Track, DayOfWeek, Class, ARS and ARAPI.
        /// </summary>
        public static List<RaceRatingInfo> ConvertRaceRatingInfo(DataTable table)
        {
            return EntityMapper.Convert<RaceRatingInfo>(table, row => new RaceRatingInfo
            {
                Track = row.GetString("Track"),
                DayOfWeek = row.GetString("DayOfWeek"),
                Class = row.GetString("Class"),
                ARS = row.GetDouble("ARS"),
                ARAPI = row.GetDouble("ARAPI")
            });
        }
    }
}
