/*
 * Loads statistics from a CSV file on disk and groups them by lower-cased horse name. A failure is
 * logged and gives an empty dictionary.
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
    public static class StatisticsDao
    {
        public static Dictionary<string, List<Statistics>> GetStatistics(string path)
        {
            try
            {
                // Keys are lower-cased, so callers must lower-case horse names before looking them
                // up. A null Horse value makes the whole call return empty.
                return StatisticsConverter.Convert(CsvReader.DataSetGet(path))
                    .GroupBy(x => x.Horse.ToLower())
                    .ToDictionary(group => group.Key, group => group.ToList());
            }
            catch (Exception e)
            {
                Logger.Log(e);
                return new Dictionary<string, List<Statistics>>();
            }
        }
    }
}
