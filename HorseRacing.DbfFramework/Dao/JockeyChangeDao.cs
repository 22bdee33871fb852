/*
 * Reads jockey changes from a text file whose columns are named by the list below. The rows are
 * converted into JockeyChange objects, and any failure is logged and gives an empty list.
 */
using System;
using System.Collections.Generic;
using HorseRacing.BusinessEntities.Jockey;
using HorseRacing.Common.Helpers;
using HorseRacing.DbfFramework.Common;
using HorseRacing.DbfFramework.Converter;

namespace HorseRacing.DbfFramework.Dao
{
    public static class JockeyChangeDao
    {
        public static List<JockeyChange> GetData(string path)
        {
            try
            {
                // These names are passed to TextReader as the table's columns. The converter reads
                // fields by these names, so renaming one here means changing it there too.
                var columns = new List<string>
                {
                    "MEETING",
                    "RN",
                    "TN",
                    "HORSE",
                    "NEW JOCKEY",
                    "OLD JOCKEY"
                };
                return JockeyChangeConverter.Convert(TextReader.DataSetGet(path, columns));
            }
            catch (Exception e)
            {
                Logger.Log(e);
                return new List<JockeyChange>();
            }
        }
    }
}
