/*
 * Loads races from a DBF file into RaceInfo objects. A failure is logged and gives an empty list.
 */
using System;
using System.Collections.Generic;
using HorseRacing.BusinessEntities;
using HorseRacing.Common.Helpers;
using HorseRacing.DbfFramework.Common;
using HorseRacing.DbfFramework.Converter;

namespace HorseRacing.DbfFramework.Dao
{
    public static class RaceInfoDao
    {
        public static List<RaceInfo> GetRaces(string path)
        {
            try
            {
                return RaceInfoConverter.Convert(DbfReader.DataSetGet(path));
            }
            catch (Exception e)
            {
                Logger.Log(e);
                return new List<RaceInfo>();
            }
        }
    }
}
