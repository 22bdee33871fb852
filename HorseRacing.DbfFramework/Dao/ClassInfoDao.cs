/*
 * Parses class names from CSV text that is already in memory, not from a file path. Any parsing or
 * conversion failure is logged and becomes an empty list.
 */
using System;
using System.Collections.Generic;
using HorseRacing.BusinessEntities;
using HorseRacing.Common.Helpers;
using HorseRacing.DbfFramework.Common;
using HorseRacing.DbfFramework.Converter;

namespace HorseRacing.DbfFramework.Dao
{
    public static class ClassInfoDao
    {
        public static List<ClassInfo> GetData(string fileContent)
        {
            try
            {
                // The argument is the file's content, so the caller is responsible for reading the
                // file first.
                return ClassInfoConverter.Convert(CsvReader.DataSetGetFromContent(fileContent));
            }
            catch (Exception e)
            {
                Logger.Log(e);
                return new List<ClassInfo>();
            }
        }
    }
}
