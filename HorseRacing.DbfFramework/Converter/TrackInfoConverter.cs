/*
 * Maps each row of a track table to a TrackInfo, reading every field as a string by column name.
 * Each entity gets a new Guid Id.
 */
using HorseRacing.BusinessEntities.Track;
using HorseRacing.Common.Helpers;
using HorseRacing.DbfFramework.Common;
using System.Collections.Generic;
using System.Data;

namespace HorseRacing.DbfFramework.Converter
{

    public static class TrackInfoConverter
    {
        /// <summary>
        /// A null or empty table gives an empty list. The lambda never returns null, so every row
        /// becomes one entity.
        /// </summary>
        public static List<TrackInfo> Convert(DataTable table)
        {
            return EntityMapper.Convert<TrackInfo>(table, row =>
            {
                // Names such as "AvBase Code" include a space and must match the table's header as
                // written.
                return new TrackInfo
                {
                    Id = System.Guid.NewGuid(),
                    Name = row.GetString("TName"),
                    SecondName = row.GetString("SecondTName"),
                    Code = row.GetString("TCode"),
                    State = row.GetString("State"),
                    Type = row.GetString("Type"),
                    Direction = row.GetString("Direction"),
                    AvBaseCode = row.GetString("AvBase Code"),
                    Video = row.GetString("Video")
                };
            });
        }
    }
}
