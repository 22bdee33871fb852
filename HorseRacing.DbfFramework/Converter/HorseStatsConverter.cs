/*
 * Turns a form-line DataTable into HorseStats objects. EntityMapper.Convert runs the lambda once
 * per row, and each property is read from its DBF column with the typed getter (GetString, GetInt,
 * GetDouble or GetDateTime) that fits the property. Most properties carry the column's own name or
 * a case variant of it. RS, DV and SR fill RaceStrength, DailyVariant and SpeedRating.
 */
using System.Collections.Generic;
using System.Data;
using HorseRacing.BusinessEntities;
using HorseRacing.Common.Helpers;
using HorseRacing.DbfFramework.Common;

namespace HorseRacing.DbfFramework.Converter
{
    /// <summary>
    /// Holds no state; Convert is the only entry point, and the quoted column names below are all
    /// it assumes about the file's layout.
    /// </summary>
    public static class HorseStatsConverter
    {
        /// <summary>
        /// One past start per row of a meeting's form-line file, newest first for each horse.
        /// TRACK is the track's second name.
        /// </summary>
        public static List<HorseStats> Convert(DataTable table)
        {
            // A new Guid is drawn for every row on every call, so converting the same table twice
            // gives objects with different Ids. An Id only identifies a start among the objects
            // from one call. Each getter must agree with the property's type or the code will not
            // compile, except an int getter into a double property, which converts silently.
            return EntityMapper.Convert<HorseStats>(table, row => new HorseStats
            {
                Id = System.Guid.NewGuid(),
                Horse = row.GetString("HORSE"),
                Fin = row.GetInt("FIN"),
                Str = row.GetInt("STR"),
                Marg = row.GetDouble("MARG"),
                RaceStrength = row.GetDouble("RS"),
                DailyVariant = row.GetDouble("DV"),
                SpeedRating = row.GetDouble("SR"),
                Date = row.GetDateTime("DATE"),
                Track = row.GetString("TRACK"),
                M = row.GetString("M"),
                RaceNumber = row.GetInt("RACENUMBER"),
                Prize = row.GetDouble("PRIZE"),
                PRWIN = row.GetDouble("PRWIN"),
                EVENT = row.GetString("EVENT"),
                CLASS = row.GetString("CLASS"),
                Age = row.GetString("AGE"),
                REST = row.GetString("REST"),
                G = row.GetString("G"),
                Distance = row.GetDouble("DISTANCE"),
                Time = row.GetDouble("TIME"),
                SDIST = row.GetInt("SDIST"),
                STIME = row.GetDouble("STIME"),
                OP = row.GetString("OP"),
                MP = row.GetString("MP"),
                SP = row.GetString("SP"),
                WGT = row.GetDouble("WGT"),
                ALL = row.GetDouble("ALL"),
                LIM = row.GetDouble("LIM"),
                JOCKEY = row.GetString("JOCKEY"),
                BP = row.GetInt("BP"),
                TabNumber = row.GetInt("TABNUMBER"),
                SD = row.GetInt("SD"),
                TW = row.GetInt("TW"),
                EI = row.GetInt("EI"),
                FO = row.GetInt("FO"),
                F1 = row.GetInt("F1"),
                OTHER1 = row.GetString("OTHER1"),
                WGT1 = row.GetDouble("WGT1"),
                F2 = row.GetInt("F2"),
                OTHER2 = row.GetString("OTHER2"),
                WGT2 = row.GetDouble("WGT2"),
                F3 = row.GetInt("F3"),
                OTHER3 = row.GetString("OTHER3"),
                WGT3 = row.GetDouble("WGT3"),
                TRT = row.GetDouble("TRT"),
                WRT = row.GetDouble("WRT")
            });
        }
    }
}
