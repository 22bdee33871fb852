/*
 * Maps each row of a statistics table onto a Statistics entity through EntityMapper. Column names
 * are passed exactly as they appear in the table. Property names drop or change symbols from them:
 * "$DIFF" becomes DIFF, "$R" becomes Rank, "WIN%" becomes WIN, "RODDS$" becomes RODDS and "ST-1"
 * becomes ST1.
 */
using HorseRacing.BusinessEntities;
using HorseRacing.Common.Helpers;
using HorseRacing.DbfFramework.Common;
using System.Collections.Generic;
using System.Data;

namespace HorseRacing.DbfFramework.Converter
{

    /// <summary>
    /// All conversions are expressions of the row getters. Nothing in this class changes the table
    /// or keeps state between calls.
    /// </summary>
    public static class StatisticsConverter
    {
        /// <summary>
        /// A null or empty table returns an empty list. Otherwise the list has one Statistics for
        /// each row, in row order.
        /// </summary>
        public static List<Statistics> Convert(DataTable table)
        {
            // Id comes from Guid.NewGuid for each row, so converting the same table twice gives
            // entities with different Ids. Code that matches entities across calls must compare on
            // other fields, such as Horse and DATE. When adding a property, take the column name
            // from the table exactly as written, including characters such as "$", "%" and "-".
            return EntityMapper.Convert<Statistics>(table, row =>
            {
                // DATE is the only field read through GetEUDateTime; every other field uses the
                // plain string, int or double getters. Keep the value types in step with the
                // Statistics property types. Never null here, so every row of the table produces
                // one entity.
                return new Statistics
                {
                    Id = System.Guid.NewGuid(),
                    DATE = row.GetEUDateTime("DATE"),
                    BP = row.GetInt("BP"),
                    DAYS = row.GetInt("DAYS"),
                    DIFF = row.GetDouble("$DIFF"),
                    DDIST = row.GetDouble("DDIST"),
                    DDLBD = row.GetDouble("DDLBD"),
                    D = row.GetString("D"),
                    MET = row.GetString("MET"),
                    SAT = row.GetString("SAT"),
                    FAV = row.GetString("FAV"),
                    TAT = row.GetString("TAT"),
                    DWGT = row.GetDouble("DWGT"),
                    IMP = row.GetString("IMP"),
                    WNF = row.GetString("WNF"),
                    IN = row.GetDouble("IN"),
                    OUT = row.GetDouble("OUT"),
                    ST1 = row.GetDouble("ST-1"),
                    ST2 = row.GetDouble("ST-2"),
                    ST3 = row.GetDouble("ST-3"),
                    PEAK = row.GetDouble("PEAK"),
                    BASE = row.GetDouble("BASE"),
                    BRT = row.GetInt("BRT"),
                    PRT = row.GetDouble("PRT"),
                    RLEN = row.GetDouble("RLEN"),
                    HCP = row.GetDouble("HCP"),
                    ADP = row.GetDouble("ADP"),
                    AWP = row.GetDouble("AWP"),

                    Horse = row.GetString("HORSE"),
                    Rank = row.GetInt("$R"),
                    WR = row.GetInt("WR"),
                    PR = row.GetInt("PR"),
                    RP = row.GetInt("RP"),
                    BRR = row.GetInt("BRR"),
                    PRR = row.GetInt("PRR"),
                    BSR = row.GetInt("BSR"),

                    PKR = row.GetInt("PKR"),
                    LSR = row.GetInt("LSR"),
                    MPR = row.GetInt("MPR"),

                    HCR = row.GetInt("HCR"),
                    ADR = row.GetInt("ADR"),
                    AWR = row.GetInt("AWR"),
                    WIN = row.GetDouble("WIN%"),
                    PLC = row.GetDouble("PLC%"),
                    DWP = row.GetDouble("DWP"),
                    DPP = row.GetDouble("DPP"),
                    TWP = row.GetDouble("TWP"),
                    TPP = row.GetDouble("TPP"),
                    GWP = row.GetDouble("GWP"),
                    GPP = row.GetDouble("GPP"),

                    L3ODDS = row.GetDouble("L3ODDS"),
                    L2ODDS = row.GetDouble("L2ODDS"),
                    LSODDS = row.GetDouble("LSODDS"),
                    RODDS = row.GetDouble("RODDS$"),
                    BODDS = row.GetDouble("BODDS"),
                    PODDS = row.GetDouble("PODDS"),

                    MPDIV = row.GetString("MPDIV"),
                    MPDIV2 = row.GetDouble("MPDIV2"),
                    MYCALC = row.GetDouble("MYCALC"),
                    CR = row.GetDouble("CR"),
                    GAP = row.GetDouble("GAP"),
                    GAPDIFF = row.GetDouble("GAPDIFF"),
                    GAPPROP = row.GetDouble("GAPPROP"),

                    FIN = row.GetInt("FIN"),
                    T1 = row.GetInt("T-1"),
                    T2 = row.GetInt("T-2"),
                    T3 = row.GetInt("T-3"),
                    S1 = row.GetInt("S-1"),
                    S2 = row.GetInt("S-2"),
                    S3 = row.GetInt("S-3"),
                    MG1 = row.GetDouble("MG-1"),
                    MG2 = row.GetDouble("MG-2"),
                    MG3 = row.GetDouble("MG-3"),

                    AGE = row.GetInt("AGE"),
                    ALL = row.GetInt("ALL"),
                    WOLW = row.GetDouble("WOLW"),
                    WBTW = row.GetDouble("WBTW"),
                    SEX = row.GetString("SEX"),
                    BWK = row.GetInt("BWK"),
                    WGHT = row.GetDouble("WGHT"),
                    RB = row.GetInt("RB"),
                    SPR = row.GetInt("SPR"),
                    SPDIV = row.GetDouble("SPDIV"),

                    TRAINER = row.GetString("TRAINER"),
                    JOCKEY = row.GetString("JOCKEY"),
                    TC = row.GetString("TC")

                };
            });
        }
    }
}
