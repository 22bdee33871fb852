/*
 * Turns each row of a meeting's race table into a RaceInfo through EntityMapper.Convert, giving
 * every race a new Guid on each call. Besides copying the columns, it parses the scratchings text
 * into a list of tab numbers kept next to the raw text.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using HorseRacing.BusinessEntities;
using HorseRacing.Common.Helpers;
using HorseRacing.DbfFramework.Common;

namespace HorseRacing.DbfFramework.Converter
{
    public static class RaceInfoConverter
    {
        /// <summary>
        /// One race per row of a meeting's race file. SCRS lists the scratched tab numbers,
        /// separated by commas or spaces; Scratching holds them and is empty when none are.
        /// </summary>
        public static List<RaceInfo> Convert(DataTable table)
        {
            return EntityMapper.Convert<RaceInfo>(table, row =>
            {
                // Read into a local once because the same text fills both SCRS and the parsed
                // Scratching list.
                var scrs = row.GetString("SCRS");
                // Example: SCRS "3, 7 12" splits into "3", "7" and "12", because the empty piece
                // between the comma and the space is removed, and Scratching becomes [3, 7, 12].
                // Only commas and spaces separate tab numbers, and any piece that ConvertToInt
                // gives as zero or less is left out.
                return new RaceInfo
                {
                    Id = System.Guid.NewGuid(),
                    RaceNumber = row.GetInt("RACENUMBER"),
                    RaceName = row.GetString("RACENAME"),
                    Distance = row.GetInt("DISTANCE"),
                    TimeOfRace = row.GetString("TIMEOFRACE"),
                    ClassOfRace = row.GetString("CLASS"),
                    PrizeMoney = row.GetInt("PRIZEMONEY"),
                    AgeRestrictions = row.GetString("AGE"),
                    SexRestrictions = row.GetString("SEX"),
                    ClaimingRace = row.GetString("CLAIMING"),
                    WeightRestrictions = row.GetDouble("WEIGHT"),
                    LimitWeight = row.GetDouble("LIMIT"),
                    Going = row.GetString("GOING"),
                    T1 = row.GetInt("T1"),
                    T2 = row.GetInt("T2"),
                    T3 = row.GetInt("T3"),
                    T4 = row.GetInt("T4"),
                    WN = row.GetDouble("WN"),
                    QN = row.GetDouble("QN"),
                    EX = row.GetDouble("EX"),
                    TT = row.GetDouble("TT"),
                    PD1 = row.GetDouble("PD1"),
                    PD2 = row.GetDouble("PD2"),
                    PD3 = row.GetDouble("PD3"),
                    FF = row.GetDouble("FF"),
                    SCRS = scrs,
                    Scratching = scrs.Split(new[] { ',', ' ' }, System.StringSplitOptions.RemoveEmptyEntries)
                        .Select(item => item.ConvertToInt()).Where(item => item > 0).ToList(),
                    STRS = row.GetInt("STRS"),
                    AvBase = row.GetInt("AVBASE")
                };
            });
        }
    }
}
