/*
 * Reads a DBF file at the given path and converts its table into a list of AvBaseInfo.
 */
using System.Collections.Generic;
using HorseRacing.BusinessEntities.AvBase;
using HorseRacing.DbfFramework.Common;
using HorseRacing.DbfFramework.Converter;

namespace HorseRacing.DbfFramework.Dao
{
    public static class AvBaseInfoDao
    {
        public static List<AvBaseInfo> GetAvBaseInfos(string path)
        {
            // There is no try/catch here, so a read or conversion error reaches the caller instead
            // of becoming an empty list.
            return AvBaseInfoConverter.Convert(DbfReader.DataSetGet(path));
        }
    }
}
