/*
 * Builds entity lists from DataTable rows with a mapping delegate supplied by the caller. The Get
 * helpers pass straight through to DataRow extension methods. Conversion of blank or null cells is
 * therefore decided by those extensions, not here.
 */
using System;
using System.Collections.Generic;
using System.Data;
using HorseRacing.Common.Helpers;

namespace HorseRacing.DbfFramework.Common
{
    public static class EntityMapper
    {
        /// <summary>
        /// A null or empty table gives an empty list, never null. Rows are mapped in table order,
        /// and a row mapped to null is skipped without error.
        /// </summary>
        public static List<T> Convert<T>(DataTable table, Func<DataRow, T> mapRow)
            where T : class
        {
            var list = new List<T>();
            if (table == null || table.Rows.Count == 0)
                return list;

            for (int i = 0; i < table.Rows.Count; i++)
            {
                var entity = mapRow(table.Rows[i]);
                if (entity != null)
                {
                    list.Add(entity);
                }
            }
            return list;
        }

        public static string GetString(DataRow row, string columnName)
        {
            return row.GetString(columnName);
        }

        public static int GetInt(DataRow row, string columnName)
        {
            return row.GetInt(columnName);
        }

        public static double GetDouble(DataRow row, string columnName)
        {
            return row.GetDouble(columnName);
        }

        public static DateTime GetDateTime(DataRow row, string columnName)
        {
            return row.GetDateTime(columnName);
        }
    }
}
