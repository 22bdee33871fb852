/*
 * Maps a DataTable of base-value records into AvBaseInfo objects. It hands EntityMapper.Convert a
 * per-row lambda that reads the MDATE, TRACK, RNO and AVBASE columns through typed row helpers.
 */
using System.Collections.Generic;
using System.Data;
using HorseRacing.BusinessEntities.AvBase;
using HorseRacing.Common.Helpers;
using HorseRacing.DbfFramework.Common;

namespace HorseRacing.DbfFramework.Converter
{
    public static class AvBaseInfoConverter
    {
        public static List<AvBaseInfo> Convert(DataTable table)
        {
            // Only these four columns are read. Any other columns in the table are ignored.
            return EntityMapper.Convert<AvBaseInfo>(table, row => new AvBaseInfo
            {
                Date = row.GetDateTime("MDATE"),
                Track = row.GetString("TRACK"),
                RaceNumber = row.GetInt("RNO"),
                AvBase = row.GetInt("AVBASE")
            });
        }
    }
}
