/*
 * Maps each row of the SB table to an SBInfo through EntityMapper.Convert. The runner is
 * identified by track, race number, horse and tab number, and five doubles are read from columns
 * with matching names. No Id is assigned.
 */
using System.Collections.Generic;
using System.Data;
using HorseRacing.BusinessEntities;
using HorseRacing.Common.Helpers;
using HorseRacing.DbfFramework.Common;

namespace HorseRacing.DbfFramework.Converter
{
    public static class SBInfoConverter
    {
        public static List<SBInfo> Convert(DataTable table)
        {
            // The same race and runner columns as the TB file: TRACK, RNO, HORSE and TNO.
            return EntityMapper.Convert<SBInfo>(table, row => new SBInfo
            {
                Track = row.GetString("TRACK"),
                RaceNumber = row.GetInt("RNO"),
                Horse = row.GetString("HORSE"),
                TabNumber = row.GetInt("TNO"),
                SB1W = row.GetDouble("SB1W"),
                SB2W = row.GetDouble("SB2W"),
                SB2P = row.GetDouble("SB2P"),
                TopW = row.GetDouble("TOPW"),
                TopP = row.GetDouble("TOPP")
            });
        }
    }
}
