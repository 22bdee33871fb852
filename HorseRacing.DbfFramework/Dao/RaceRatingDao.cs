/*
 * Passes race ratings and average times to and from SqlHelper, converting the SQL results with
 * RaceRatingConverter. It also parses rating info from CSV text.
 */
using System;
using System.Collections.Generic;
using HorseRacing.BusinessEntities.UserRatings;
using HorseRacing.Common.Helpers;
using HorseRacing.DbfFramework.Common;
using HorseRacing.DbfFramework.Converter;

namespace HorseRacing.DbfFramework.Dao
{
    public static class RaceRatingDao
    {
        /// <summary>
        /// Single and list overloads both delegate to SqlHelper.WriteRaceRating. SQL errors are not
        /// caught in this class.
        /// </summary>
        public static void Save(RaceRating raceRating)
        {
            SqlHelper.WriteRaceRating(raceRating);
        }

        public static void Save(List<RaceRating> raceRatings)
        {
            SqlHelper.WriteRaceRating(raceRatings);
        }

        public static void SaveAverageTimes(List<RaceAverageTimeInfo> averageTimeInfos)
        {
            SqlHelper.WriteAverageTimeInfos(averageTimeInfos);
        }

        /// <summary>
        /// Dates are passed as long values. Together with track and race number, they select a
        /// single rating.
        /// </summary>
        public static RaceRating Get(long date, string track, int raceNumber)
        {
            return RaceRatingConverter.Convert(SqlHelper.GetRaceRating(date, track, raceNumber));
        }

        /// <summary>
        /// Without a race number, this overload returns the ratings for every race at that track on
        /// that date.
        /// </summary>
        public static List<RaceRating> Get(long date, string track)
        {
            return RaceRatingConverter.ConvertList(SqlHelper.GetRaceRating(date, track));
        }

        /// <summary>
        /// Looks up the stored average time for one track, class and distance combination.
        /// </summary>
        public static RaceAverageTimeInfo GetAverageTime(string track, string className, double distance)
        {
            return RaceRatingConverter.ConvertAverageTime(SqlHelper.GetAverageTime(track, className, distance));
        }

        /// <summary>
        /// Selects ratings by track, class and distance rather than by date. It is the list
        /// counterpart to GetAverageTime.
        /// </summary>
        public static List<RaceRating> Get(string track, string className, double distance)
        {
            return RaceRatingConverter.ConvertList(SqlHelper.GetRaceRating(track, className, distance));
        }

        /// <summary>
        /// Only this method catches errors. Bad CSV text is logged and gives an empty list.
        /// </summary>
        public static List<RaceRatingInfo> GetRaceRatingInfo(string fileContent)
        {
            try
            {
                return RaceRatingConverter.ConvertRaceRatingInfo(CsvReader.DataSetGetFromContent(fileContent));
            }
            catch (Exception e)
            {
                Logger.Log(e);
                return new List<RaceRatingInfo>();
            }
        }
    }
}
