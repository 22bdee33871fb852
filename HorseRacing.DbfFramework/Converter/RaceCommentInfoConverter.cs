using System.Collections.Generic;
using System.Data;
using HorseRacing.BusinessEntities.Comment;
using HorseRacing.Common.Helpers;
using HorseRacing.DbfFramework.Common;

namespace HorseRacing.DbfFramework.Converter
{
    public static class RaceCommentInfoConverter
    {
        /// <summary>
        /// One comment per runner of the day's race-comment file, located by track code, race
        /// number and tab number.
        /// </summary>
        public static List<RaceCommentInfo> Convert(DataTable table)
        {
            return EntityMapper.Convert<RaceCommentInfo>(table, row => new RaceCommentInfo
            {
                Id = System.Guid.NewGuid(),
                TrackCode = row.GetString("TRACKCODE"),
                RaceNumber = row.GetInt("RNO"),
                TabNumber = row.GetInt("TNO"),
                HCP = row.GetInt("HCP"),
                DOB = row.GetDateTime("DOB"),
                Comment = row.GetString("COMMENT")
            });
        }
    }
}
