/*
 * Maps a DataTable of class names into ClassInfo objects, taking the FullName and ShortName
 * columns from each row.
 */
using System.Collections.Generic;
using System.Data;
using HorseRacing.BusinessEntities;
using HorseRacing.Common.Helpers;
using HorseRacing.DbfFramework.Common;

namespace HorseRacing.DbfFramework.Converter
{
    public static class ClassInfoConverter
    {
        public static List<ClassInfo> Convert(DataTable table)
        {
            // The column names here match the CSV header names, not the upper-case DBF field names
            // that the other converters use.
            return EntityMapper.Convert<ClassInfo>(table, row => new ClassInfo
            {
                FullName = row.GetString("FullName"),
                ShortName = row.GetString("ShortName")
            });
        }
    }
}
