/*
 * Maps each row of the jockey-change table to a JockeyChange through EntityMapper.Convert. MEETING
 * fills Track, and the spaced names NEW JOCKEY and OLD JOCKEY must match the table's column names
 * exactly.
 */
using System.Collections.Generic;
using System.Data;
using HorseRacing.BusinessEntities.Jockey;
using HorseRacing.Common.Helpers;
using HorseRacing.DbfFramework.Common;

namespace HorseRacing.DbfFramework.Converter
{
    public static class JockeyChangeConverter
    {
        /// <summary>
        /// The columns are those JockeyChangeDao reads from the jockey-change text file.
        /// </summary>
        public static List<JockeyChange> Convert(DataTable table)
        {
            // No Id is set here.
            return EntityMapper.Convert<JockeyChange>(table, row => new JockeyChange
            {
                Track = row.GetString("MEETING"),
                RaceNumber = row.GetInt("RN"),
                TabNumber = row.GetInt("TN"),
                Horse = row.GetString("HORSE"),
                NewJockey = row.GetString("NEW JOCKEY"),
                OldJockey = row.GetString("OLD JOCKEY")
            });
        }
    }
}
