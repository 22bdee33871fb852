/*
 * Loads meeting records from a DBF file into MeetingInfo objects. Errors are not caught here.
 */
using System.Collections.Generic;
using HorseRacing.BusinessEntities;
using HorseRacing.DbfFramework.Common;
using HorseRacing.DbfFramework.Converter;

namespace HorseRacing.DbfFramework.Dao
{
    public static class MeetingInfoDao
    {
        public static List<MeetingInfo> GetMeetings(string path)
        {
            return MeetingInfoConverter.Convert(DbfReader.DataSetGet(path));
        }
    }
}
