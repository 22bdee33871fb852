/*
 * Parses track records from CSV text already held in memory into TrackInfo objects. A failure is
 * logged and gives an empty list.
 */
using System;
using System.Collections.Generic;
using HorseRacing.BusinessEntities.Track;
using HorseRacing.Common.Helpers;
using HorseRacing.DbfFramework.Common;
using HorseRacing.DbfFramework.Converter;

namespace HorseRacing.DbfFramework.Dao
{
    public static class TrackInfoDao
    {
        public static List<TrackInfo> GetData(string fileContent)
        {
            try
            {
                // The caller supplies the content, so this method does no file access of its own.
                return TrackInfoConverter.Convert(CsvReader.DataSetGetFromContent(fileContent));
            }
            catch (Exception e)
            {
                Logger.Log(e);
                return new List<TrackInfo>();
            }
        }
    }
}
