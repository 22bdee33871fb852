/*
 * Loads runner records from a DBF file and groups them by race number. Each race number maps to
 * its runners in file order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HorseRacing.BusinessEntities;
using HorseRacing.Common.Helpers;
using HorseRacing.DbfFramework.Common;
using HorseRacing.DbfFramework.Converter;

namespace HorseRacing.DbfFramework.Dao
{
    public static class RaceHorseInfoDao
    {
        public static Dictionary<int, List<RaceHorseInfo>> GetRaceHorseInfos(string path)
        {
            try
            {
                // Grouping preserves row order within each race, so each list keeps the order the
                // rows had in the file.
                return RaceHorseInfoConverter.Convert(DbfReader.DataSetGet(path))
                    .GroupBy(x => x.RaceNumber)
                    .ToDictionary(group => group.Key, group => group.ToList());
            }
            catch (Exception e)
            {
                // Any read or conversion error gives an empty dictionary, which looks the same as
                // a file with no runners.
                Logger.Log(e);
                return new Dictionary<int, List<RaceHorseInfo>>();
            }
        }
    }
}
