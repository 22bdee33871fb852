using System.Collections.Generic;
using System.Data;
using HorseRacing.BusinessEntities;
using HorseRacing.Common.Helpers;
using HorseRacing.DbfFramework.Common;

namespace HorseRacing.DbfFramework.Converter
{
    public static class MeetingInfoConverter
    {
        /// <summary>
        /// One meeting per row of MEETMENU.DBF, with a fresh Id by which the loader keys it.
        /// </summary>
        public static List<MeetingInfo> Convert(DataTable table)
        {
            return EntityMapper.Convert<MeetingInfo>(table, row => new MeetingInfo
            {
                Id = System.Guid.NewGuid(),
                RaceDate = row.GetDateTime("RACEDATE"),
                TrackCode = row.GetString("TRACKCODE"),
                Track = row.GetString("TRACK"),
                AmountOfRaces = row.GetInt("RACES"),
                Location = row.GetString("LOCATION")
            });
        }
    }
}
