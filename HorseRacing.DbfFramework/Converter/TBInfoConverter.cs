/*
 * Maps a DataTable of per-runner figures into TBInfo objects, one per row. It reads track, race
 * number (RNO), horse, tab number (TNO) and RTG as strings or ints.
 */
using System.Collections.Generic;
using System.Data;
using HorseRacing.BusinessEntities;
using HorseRacing.Common.Helpers;
using HorseRacing.DbfFramework.Common;

namespace HorseRacing.DbfFramework.Converter
{
    public static class TBInfoConverter
    {
        public static List<TBInfo> Convert(DataTable table)
        {
            // TB1W, TB2W and TB2P are read with GetDouble, so they keep fractional values. RNO,
            // TNO and RTG are read as whole numbers.
            return EntityMapper.Convert<TBInfo>(table, row => new TBInfo
            {
                Track = row.GetString("TRACK"),
                RaceNumber = row.GetInt("RNO"),
                Horse = row.GetString("HORSE"),
                TB1W = row.GetDouble("TB1W"),
                TB2W = row.GetDouble("TB2W"),
                TB2P = row.GetDouble("TB2P"),
                TabNumber = row.GetInt("TNO"),
                RTG = row.GetInt("RTG")
            });
        }
    }
}
